/*
 * Declares the TLD list: counting, searching, adding, editing, deleting and reading one TLD.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IDomainTLDsTransaction
    {
        int GetTotalAvailableDomainTLDs(BRARENEX.Workflow.Apis.Models.DomainTLDs.DomainTLDSearchDto searchDto);
        int GetTotalDomainTLDsInDB();
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.DomainTLDs.DomainTLDDto> GetDomainTLDsBySearchId(BRARENEX.Workflow.Apis.Models.DomainTLDs.DomainTLDSearchDto searchDto);
        /// <summary>
        /// Returns an int, while edit and delete take a tldId and return nothing.
        /// </summary>
        int DomainTLDAdd(BRARENEX.Workflow.Apis.Models.DomainTLDs.DomainTLDDto input);
        void DomainTLDEdit(int tldId, BRARENEX.Workflow.Apis.Models.DomainTLDs.DomainTLDDto input);
        void DeleteTLD(int tldId);
        /// <summary>
        /// Reads one TLD by the same tldId.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.DomainTLDs.DomainTLDDto GetDomainTLDDetails(int tldId);
    }
}

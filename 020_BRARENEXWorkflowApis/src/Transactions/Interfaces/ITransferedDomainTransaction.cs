/*
 * Declares transferred domains: searching with TransferedDomainSearchDto, adding one, and deleting
 * or reading one by domain id.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ITransferedDomainTransaction
    {
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.TransferedDomain.TransferedDomainDto> GetAllTransferedDomains(BRARENEX.Workflow.Apis.Models.TransferedDomain.TransferedDomainSearchDto searchDto);
        /// <summary>
        /// Adding hands back an int, while deleting returns nothing.
        /// </summary>
        int AddTransferedDomain(BRARENEX.Workflow.Apis.Models.TransferedDomain.TransferedDomainDto input);
        void DeleteTransferedDomain(int domainId);
        BRARENEX.Workflow.Apis.Models.TransferedDomain.TransferedDomainDto GetTransferedDomainDetails(int domainId);
    }
}

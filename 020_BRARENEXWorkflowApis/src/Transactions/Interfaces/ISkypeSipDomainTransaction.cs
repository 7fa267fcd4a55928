/*
 * Declares two reads of a Skype SIP domain as SkypeSipDomainDto, one by its int id and one by
 * name.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ISkypeSipDomainTransaction
    {
        BRARENEX.Workflow.Apis.Models.Skype.SkypeSipDomainDto GetSkypeSipDomainDetailsById(int arg0);
        BRARENEX.Workflow.Apis.Models.Skype.SkypeSipDomainDto GetSkypeSipDomainDetailsByName(string skypeSipDomainName);
    }
}

using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IMailDomainTransaction
    {
        object ListAllMailDomains(int conditionalApiUserId, int serverId, int vpsId, int appId, int websiteId);
        int ListAllConsumedResourcesCount(int conditionalApiUserId, object serverCapacity, int serverRoleId);
        int AddMailDomain(int conditionalApiUserId, object serverId, object vpsId, object appId, object websiteId, object displayName, int mailDomainId, object resourceCount);
        BRARENEX.Workflow.Apis.Models.MailDomain.MailDomainSearchDto GetMailDomainDetail(int conditionalApiUserId, int mailDomainId);
        void DeleteMailDomain(int conditionalApiUserId, object serverId, object mailDomainOwnerId, int mailDomainId, object serverCapacity, int serverRoleId);
        void ImportMailDomain(int conditionalApiUserId, object mailDomainName, object serverId, object serverOwnerId, object vpsId, object appId, object websiteId, object mailDomainStatus, object resourceCount);
        object ListAllMailBoxes(int conditionalApiUserId, int mailDomainId, object offset, object limit, object sortField);
        object AddMailBox(int conditionalApiUserId, object email, int mailDomainId, object displayName, object password, object mailQuota, int mailBoxId);
        object GetMailBox(int conditionalApiUserId, int mailBoxId);
        BRARENEX.Workflow.Apis.Models.Results.MailBoxDatailsResult GetMailBoxDatails(int conditionalApiUserId, List<int> arg1, object selectedPassword);
        void UpdateMailBox(int conditionalApiUserId, int mailBoxId, object password, object displayName, object mailQuota, object emailForwardingRules, BRARENEX.Workflow.Apis.Models.MailDomain.MailBoxDetailSelectDto mailBox);
        void DeleteMailBox(int conditionalApiUserId, int mailBoxId);
        object ListAllEmailAddresses(int conditionalApiUserId, int mailDomainId, int mailBoxId, object offset, object limit, object sortField);
        object AddEmailAlias(int conditionalApiUserId, object emailAddress, int mailBoxId);
        void DeleteEmailAddress(int conditionalApiUserId, int mailDomainId, string emailAddress);
        object ListAllDistributionLists(int conditionalApiUserId, int mailDomainId);
        void AddDistributionList(int conditionalApiUserId, string displayName, int mailDomainId, List<string> items);
        object GetDistributionListDetail(int conditionalApiUserId, int mailDomainId, string listName);
        void DeleteDistributionList(int conditionalApiUserId, int mailDomainId, string listName);
    }
}

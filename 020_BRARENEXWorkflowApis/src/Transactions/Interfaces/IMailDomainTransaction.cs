/*
 * Declares the operations on mail domains, mailboxes, email addresses and distribution lists. Each
 * takes conditionalApiUserId as its first parameter. Domains are tied by id to a server, VPS, app
 * and website, mailboxes to a domain, and addresses to a mailbox or a domain. Distribution lists
 * belong to a domain and are named by listName, not by an id.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IMailDomainTransaction
    {
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.MailDomain.MailDomainDto> ListAllMailDomains(int conditionalApiUserId, int serverId, int vpsId, int appId, int websiteId);
        /// <summary>
        /// Counts consumed resources for a server capacity and a server role id, the same two
        /// values that DeleteMailDomain takes.
        /// </summary>
        int ListAllConsumedResourcesCount(int conditionalApiUserId, int serverCapacity, int serverRoleId);
        /// <summary>
        /// Takes a mailDomainId and a resourceCount along with the server, VPS, app and website ids
        /// and the display name, and returns an int.
        /// </summary>
        int AddMailDomain(int conditionalApiUserId, int serverId, int vpsId, int appId, int websiteId, string displayName, int mailDomainId, int resourceCount);
        BRARENEX.Workflow.Apis.Models.MailDomain.MailDomainDto GetMailDomainDetail(int conditionalApiUserId, int mailDomainId);
        /// <summary>
        /// Deletion needs the server, the domain owner, and the server capacity and role, not only
        /// the domain id.
        /// </summary>
        void DeleteMailDomain(int conditionalApiUserId, int serverId, int mailDomainOwnerId, int mailDomainId, int serverCapacity, int serverRoleId);
        /// <summary>
        /// Imports by domain name rather than by id, takes the status as a string, and also takes
        /// the server owner and a resource count.
        /// </summary>
        void ImportMailDomain(int conditionalApiUserId, string mailDomainName, int serverId, int serverOwnerId, int vpsId, int appId, int websiteId, string mailDomainStatus, int resourceCount);
        /// <summary>
        /// Pages with offset and limit, and takes a sortField name for the order.
        /// </summary>
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.MailDomain.MailBoxDetailSelectDto> ListAllMailBoxes(int conditionalApiUserId, int mailDomainId, int offset, int limit, string sortField);
        /// <summary>
        /// Takes the password as a string together with a quota and a mailBoxId, and returns an
        /// int.
        /// </summary>
        int AddMailBox(int conditionalApiUserId, string email, int mailDomainId, string displayName, string password, int mailQuota, int mailBoxId);
        BRARENEX.Workflow.Apis.Models.MailDomain.MailBoxDetailSelectDto GetMailBox(int conditionalApiUserId, int mailBoxId);
        /// <summary>
        /// Fetches several mailboxes by id in one call and wraps the list in a ServiceResult. A
        /// selectedPassword string travels with the ids.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.ServiceResult<List<BRARENEX.Workflow.Apis.Models.MailDomain.MailBoxDetailSelectDto>> GetMailBoxDatails(int conditionalApiUserId, List<int> mailBoxIds, string selectedPassword);
        /// <summary>
        /// Takes the separate values to change (password, display name, quota, forwarding rules)
        /// and also a MailBoxDetailSelectDto of the mailbox.
        /// </summary>
        void UpdateMailBox(int conditionalApiUserId, int mailBoxId, string password, string displayName, int mailQuota, string emailForwardingRules, BRARENEX.Workflow.Apis.Models.MailDomain.MailBoxDetailSelectDto mailBox);
        void DeleteMailBox(int conditionalApiUserId, int mailBoxId);
        /// <summary>
        /// Returns addresses as bare strings for a domain and mailbox, paged and sorted with the
        /// same offset, limit and sortField parameters as ListAllMailBoxes.
        /// </summary>
        System.Collections.Generic.List<string> ListAllEmailAddresses(int conditionalApiUserId, int mailDomainId, int mailBoxId, int offset, int limit, string sortField);
        /// <summary>
        /// An alias is added to a mailbox by id and returns an int.
        /// </summary>
        int AddEmailAlias(int conditionalApiUserId, string emailAddress, int mailBoxId);
        /// <summary>
        /// Removes an address by its text within a domain, not by an id.
        /// </summary>
        void DeleteEmailAddress(int conditionalApiUserId, int mailDomainId, string emailAddress);
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.MailDomain.DistributionListDto> ListAllDistributionLists(int conditionalApiUserId, int mailDomainId);
        /// <summary>
        /// The list's members are given as a list of strings.
        /// </summary>
        void AddDistributionList(int conditionalApiUserId, string displayName, int mailDomainId, List<string> items);
        BRARENEX.Workflow.Apis.Models.MailDomain.DistributionListDto GetDistributionListDetail(int conditionalApiUserId, int mailDomainId, string listName);
        /// <summary>
        /// Both the detail read and the deletion find a list by domain id and list name.
        /// </summary>
        void DeleteDistributionList(int conditionalApiUserId, int mailDomainId, string listName);
    }
}

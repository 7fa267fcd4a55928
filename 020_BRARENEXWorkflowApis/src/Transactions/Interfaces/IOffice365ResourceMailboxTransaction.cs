/*
 * Declares the operations on an Office 365 resource mailbox: creating, listing, reading and
 * deleting it, and reading or changing its archive, properties, e-mail addresses, recipient lists,
 * permissions, forwarding, statistics, booking policies and list memberships. A mailbox is
 * addressed by an int id, and the acting user is a long conditionalApiUserId that every member
 * changing state takes. Five getters take the mailbox id alone: details, archive settings, and
 * general, advanced and policy properties. Most recipient-based members use an
 * ExchangeRecipientListDto both as input and as result, so a list read with a Get member has the
 * same shape as the entries sent to Add or Remove.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IOffice365ResourceMailboxTransaction
    {
        /// <summary>
        /// The result has the same details type that the single lookup and the list return, so a
        /// new mailbox comes back in the shape callers already read. The input is the web-layer
        /// ExchangeResourceMailboxDto rather than a workflow model.
        /// </summary>
        BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxDetailsResponseDto AddExchangeResourceMailbox(BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxDto input, long conditionalApiUserId);
        /// <summary>
        /// Unlike the list and delete members it takes no user id, so nothing in its arguments
        /// limits the lookup to the caller.
        /// </summary>
        BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxDetailsResponseDto GetOffice365ResourceMailboxDetails(int exgMailboxId);
        /// <summary>
        /// Returns a list of the same details type as the single lookup, chosen by the search DTO
        /// together with the user id.
        /// </summary>
        System.Collections.Generic.List<BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxDetailsResponseDto> GetAllResourceMailboxsList(BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxSearchDto searchDto, long conditionalApiUserId);
        /// <summary>
        /// Returns nothing, so a failed delete can only surface as an exception.
        /// </summary>
        void DeleteExchangeResourceMailbox(int exgMailboxId, long conditionalApiUserId);
        /// <summary>
        /// There is no separate mailbox id argument, so the archive's target is whatever
        /// CreateArchiveMailboxDto carries. The status update below works the same way with its own
        /// DTO.
        /// </summary>
        void AddArchiveResourceMailbox(BRARENEX.Workflow.Apis.Models.ExchangeServer.CreateArchiveMailboxDto arcMbxDet, long conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Results.ArchiveResourceMailboxSettingsResult GetArchiveResourceMailboxSettings(int mailboxId);
        void UpdateArchiveResourceMailboxStatus(BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateArchiveMailboxStatusDto arcMbxDet, long conditionalApiUserId);
        /// <summary>
        /// The general-properties getter returns this same UpdateUserGeneralPropertiesDto, so a
        /// value that was read can be edited and passed back here. The mailbox is named only inside
        /// the DTO, since there is no id argument.
        /// </summary>
        void UpdateExchangeResourceMailboxGeneralProperties(BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateUserGeneralPropertiesDto input, long conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateUserGeneralPropertiesDto GetOffice365ResourceMailboxGeneralProperties(int mailboxId);
        /// <summary>
        /// Shares UserMailboxAdvancedPropertiesDto with the update that follows, so reading and
        /// writing use one shape. The user-mailbox DTOs are reused for resource mailboxes.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.ExchangeServer.UserMailboxAdvancedPropertiesDto GetOffice365ResourceMailboxAdvancedProperties(int mailboxId);
        void UpdateExchangeResourceMailboxAdvancedProperties(BRARENEX.Workflow.Apis.Models.ExchangeServer.UserMailboxAdvancedPropertiesDto input, long conditionalApiUserId);
        /// <summary>
        /// Addresses come back as EmailAddressDto items. The add, delete and set-primary members
        /// that follow each take their own DTO and no separate mailbox id.
        /// </summary>
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Exchange.EmailAddressDto> GetResourceMailboxEmailAddresses(int mailboxId, long conditionalApiUserId);
        void AddResourceMailboxEmailAddresses(BRARENEX.Workflow.Apis.Models.ExchangeServer.AddUserMailboxEmailAddressDto mbxDet, long conditionalApiUserId);
        void DeleteResourceMailboxEmailAddresses(BRARENEX.Workflow.Apis.Models.ExchangeServer.DeleteUserMailboxEmailAddressDto mbxDet, long conditionalApiUserId);
        void SetPrimaryEmailAddresses(BRARENEX.Workflow.Apis.Models.ExchangeServer.SetPrimaryEmailAddressDto mbxDet, long conditionalApiUserId);
        /// <summary>
        /// Send-on-behalf users, accepted senders and rejected senders each follow a Get/Add/Remove
        /// triple keyed by mailbox id, with the entries passed in an ExchangeRecipientListDto.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetResourceMailboxSendOnBehalfUsers(int mailboxId, long conditionalApiUserId);
        /// <summary>
        /// Returns the recipient list DTO, whereas the add members for accepted and rejected
        /// senders return nothing.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto AddResourceMailboxSendOnBehalfUsers(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        /// <summary>
        /// Returns a pair of unnamed strings rather than a list, so the meaning of Item1 and Item2
        /// is fixed only by the implementation.
        /// </summary>
        System.Tuple<string, string> RemoveResourceMailboxSendOnBehalfUsers(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetResourceMailboxAcceptedSenders(int mailboxId, long conditionalApiUserId);
        void AddResourceMailboxAcceptedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        void RemoveResourceMailboxAcceptedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetResourceMailboxRejectedSenders(int mailboxId, long conditionalApiUserId);
        void AddResourceMailboxRejectedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        void RemoveResourceMailboxRejectedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        /// <summary>
        /// Full-access and send-as permissions use the same recipient list DTO. Their Add members
        /// return a string, and their Remove members return the recipient list DTO.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetUserFullAccessPermission(int mailboxId, long conditionalApiUserId);
        string AddUserFullAccessPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto RemoveUserFullAccessPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        string AddUserSendAsPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto RemoveUserSendAsPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetUserSendAsPermission(int mailboxId, long conditionalApiUserId);
        /// <summary>
        /// The getter returns the same ExchangeMailboxForwardingDto that the update takes. The
        /// update has no mailbox id argument, so the DTO must name the mailbox.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailboxForwardingDto GetUserForwardingAddress(int mailboxId, long conditionalApiUserId);
        void UpdateUserForwardingAddress(BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailboxForwardingDto mbxDet, long conditionalApiUserId);
        /// <summary>
        /// Returns a MailboxStatisticsResult and, unlike the property getters, also takes the user
        /// id.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.MailboxStatisticsResult GetResourceMailboxStatistics(int mailboxId, long conditionalApiUserId);
        /// <summary>
        /// Delegates, book-in, request-in and out-policy users follow Get/Add/Remove. Each Remove
        /// among them returns Tuple&lt;string, string&gt;, while Add returns a string, nothing or a
        /// tuple depending on the list.
        /// </summary>
        string AddDelegatesForResourceMailbox(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, long conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetDelegatesForResourceMailbox(int mailboxId, long conditionalApiUserId);
        System.Tuple<string, string> RemoveDelegatesForResourceMailbox(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, long conditionalApiUserId);
        string AddBookInPolicyRequest(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, long conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetBookInPolicyUsers(int mailboxId, long conditionalApiUserId);
        System.Tuple<string, string> RemoveBookInPolicyRequest(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, long conditionalApiUserId);
        void AddRequestInPolicyRequest(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, long conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetRequestInPolicyUsers(int mailboxId, long conditionalApiUserId);
        System.Tuple<string, string> RemoveRequestInPolicyRequest(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, long conditionalApiUserId);
        System.Tuple<string, string> AddResourceMailboxOutPolicyUsers(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, long conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetResourceMailboxOutPolicyUsers(int mailboxId, long conditionalApiUserId);
        System.Tuple<string, string> RemoveResourceMailboxOutPolicyUsers(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, long conditionalApiUserId);
        /// <summary>
        /// Takes the web-layer ResourceMailboxPropertiesDto that the policy getter below returns.
        /// The getter takes only the mailbox id, with no user id.
        /// </summary>
        void UpdateResourceMaiboxPolicySettings(BRARENEX.Web.Models.Exchange.ResourceMailboxPropertiesDto input, long conditionalApiUserId);
        BRARENEX.Web.Models.Exchange.ResourceMailboxPropertiesDto GetOffice365ResourceMaiboxPolicySettings(int mailboxId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetAllListsOfResourceMailbox(int mailboxId, long conditionalApiUserId);
        /// <summary>
        /// Adding and removing share one entry point here. It is the only member with a parameter
        /// after conditionalApiUserId: the int arg3.
        /// </summary>
        string AddRemoveResourceMailboxToList(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, long conditionalApiUserId, int arg3);
    }
}

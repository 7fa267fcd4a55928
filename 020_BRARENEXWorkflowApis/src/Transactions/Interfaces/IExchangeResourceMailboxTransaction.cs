/*
 * Declares the resource mailbox operations: creation, search, enable and delete, the archive
 * mailbox, general and advanced properties, email addresses, sender lists, delegated permissions,
 * forwarding, statistics, list memberships, delegates, booking policy user lists and policy
 * settings. All members pass apiUser and apiPassword strings except the search, the enable/disable
 * update and the four general and advanced property members, which take none. Recipient changes
 * name one recipient per call by a UPN string and return nothing. To see the result, a caller
 * reads the list again through the matching Get member.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExchangeResourceMailboxTransaction
    {
        /// <summary>
        /// Takes and returns types from BRARENEX.Web.Models.Exchange, as do the search and the
        /// policy settings members; most other members use Workflow.Apis models.
        /// </summary>
        BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxDetailsResponseDto CreateExchangeResourceMailbox(BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxDto input, string apiUser, string apiPassword);
        /// <summary>
        /// Maps an owner UPN within one organization to an int id. It is the only member here with
        /// an organization id parameter; the others key on the mailbox id.
        /// </summary>
        int GetOwnerAduserId(string ownerUpn, int organizationId, string apiUser, string apiPassword);
        System.Collections.Generic.List<BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxDetailsResponseDto> SearchExchangeResourceMailboxDetails(BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxSearchDto searchDto);
        /// <summary>
        /// The enable state goes in an ExgMailboxEnableDisableDto with no credentials, while the
        /// archive toggle below takes a bare bool.
        /// </summary>
        void UpdateExchangeResourceMailboxEnableDisable(int exgMailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.ExgMailboxEnableDisableDto input);
        void DeleteExchangeResourceMailbox(int exgMailboxId, string apiUser, string apiPassword);
        /// <summary>
        /// The quota and the warning quota are two plain ints in that order, so the compiler cannot
        /// catch them being swapped.
        /// </summary>
        void EnableArchiveMailbox(int mailboxId, int archiveQuota, int archiveWarningQuota, string apiUser, string apiPassword);
        BRARENEX.Workflow.Apis.Models.Results.ArchiveResourceMailboxSettingsResult GetArchiveMailboxDetails(int mailboxId, string apiUser, string apiPassword);
        /// <summary>
        /// Uses the same UpdateArchiveMailboxDto as the archive update of IExgMailboxTransaction.
        /// </summary>
        void UpdateArchiveMailboxSettings(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateArchiveMailboxDto arcMbxDet, string apiUser, string apiPassword);
        void EnableDisableArchiveMailbox(int mailboxId, bool isArchiveEnabled, string apiUser, string apiPassword);
        /// <summary>
        /// The general and advanced property reads return the same DTO types their updates take, so
        /// a read result can be edited and passed back.
        /// </summary>
        void UpdateExchangeResourceMailboxGeneralProperties(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateUserGeneralPropertiesDto input);
        BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateUserGeneralPropertiesDto GetExchangeResourceMailboxGeneralProeprties(int mailboxId);
        BRARENEX.Workflow.Apis.Models.ExchangeServer.UserMailboxAdvancedPropertiesDto GetExchangeResourceMailboxAdvancedPropeties(int mailboxId);
        void UpdateExchangeResourceMailboxAdvancedProperties(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UserMailboxAdvancedPropertiesDto input);
        /// <summary>
        /// Addresses are read as EmailAddressDto items but are added, removed or made primary one
        /// string at a time.
        /// </summary>
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Exchange.EmailAddressDto> GetEmailAddresses(int mailboxId, string apiUser, string apiPassword);
        void AddEmailAddresses(int mailboxId, string emailAddress, string apiUser, string apiPassword);
        void RemoveEmailAddresses(int mailboxId, string emailAddress, string apiUser, string apiPassword);
        void SetPrimaryEmailAddresses(int mailboxId, string emailAddress, string apiUser, string apiPassword);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetSendOnBehalfPermission(int mailboxId, string apiUser, string apiPassword);
        void AddSendOnBehalfPermission(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void RemoveSendOnBehalfPermission(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetMailboxAcceptedSenders(int mailboxId, string apiUser, string apiPassword);
        void AddMailboxAcceptedSenders(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void RemoveMailboxAcceptedSenders(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetMailboxRejectedSenders(int mailboxId, string apiUser, string apiPassword);
        void AddMailboxRejectedSenders(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void RemoveMailboxRejectedSenders(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetUserFullAccessPermission(int mailboxId, string apiUser, string apiPassword);
        void AddUserFullAccessPermissions(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void RemoveUserFullAccessPermissions(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void AddUserSendAsPermissions(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void RemoveUserSendAsPermissions(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetUserSendAsPermissions(int mailboxId, string apiUser, string apiPassword);
        /// <summary>
        /// The forwarding read and update share ExchangeMailboxForwardingDto, unlike the recipient
        /// members, which take a UPN.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailboxForwardingDto GetUserForwardingSMTPAddress(int mailboxId, string apiUser, string apiPassword);
        void UpdateUserForwardingAddress(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailboxForwardingDto mbxDet, string apiUser, string apiPassword);
        /// <summary>
        /// Returns the same MailboxStatisticsResult type as GetUserStatistics in
        /// IExgMailboxTransaction.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.MailboxStatisticsResult GetUserMailboxStatistics(int mailboxId, string apiUser, string apiPassword);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetUserMailboxMemberships(int mailboxId, string apiUser, string apiPassword);
        void AddUserMailboxToDistributionLists(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void RemoveUserMailboxFromDistributionLists(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void AddDelegatesForResourceMailbox(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetDelegatesForResourceMailbox(int mailboxId, string apiUser, string apiPassword);
        void RemoveDelegatesForResourceMailbox(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        /// <summary>
        /// Three booking policy user lists follow, each with an add, a get and a remove by UPN. For
        /// the book-in list, AddResourceMailboxBookInPolicyRequest pairs with
        /// RemoveResourceMailboxBookInPolicyUsers.
        /// </summary>
        void AddResourceMailboxBookInPolicyRequest(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetResourceMailboxBookInPolicyUsers(int mailboxId, string apiUser, string apiPassword);
        void RemoveResourceMailboxBookInPolicyUsers(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void AddResourceMailboxRequestInPolicyUsers(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetResourceMailboxRequestInPolicyUsers(int mailboxId, string apiUser, string apiPassword);
        void RemoveResourceMailboxRequestInPolicyUsers(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void AddResourceMailboxOutPolicyUsers(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetResourceMailboxOutPolicyUsers(int mailboxId, string apiUser, string apiPassword);
        void RemoveResourceMailboxOutPolicyUsers(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        /// <summary>
        /// Policy settings are written and read as one ResourceMailboxPropertiesDto, separate from
        /// the per-user policy lists above.
        /// </summary>
        void UpdateResourceMaiboxPolicySettings(int mailboxId, BRARENEX.Web.Models.Exchange.ResourceMailboxPropertiesDto input, string apiUser, string apiPassword);
        BRARENEX.Web.Models.Exchange.ResourceMailboxPropertiesDto GetResourceMaiboxPolicySettings(int mailboxId, string apiUser, string apiPassword);
    }
}

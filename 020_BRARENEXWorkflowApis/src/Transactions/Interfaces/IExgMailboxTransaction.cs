/*
 * Declares mailbox operations addressed by mailbox id: details and search, archive, general and
 * advanced properties, email addresses, send-on-behalf, sender lists, full-access and send-as
 * permissions, forwarding, statistics, litigation hold, list memberships and auto-reply, plus bulk
 * mailbox add and update. Each per-mailbox read takes only the mailbox id. Each per-mailbox change
 * adds a headerApiUserId and returns the same type the matching read gives, so read and write
 * shapes line up. Recipient changes take a whole ExchangeRecipientListDto rather than a single
 * UPN.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExgMailboxTransaction
    {
        /// <summary>
        /// Looks up by a display name string rather than an id.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.InternalAduserByDisplayNameResult GetInternalAduserByDisplayName(string displayName);
        BRARENEX.Workflow.Apis.Models.Results.GetResult Get(int arg0);
        /// <summary>
        /// Returns the BRARENEX.Web.Models DTO that
        /// IExchangeResourceMailboxTransaction.CreateExchangeResourceMailbox also returns.
        /// </summary>
        BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxDetailsResponseDto GetExchangeResourceMailboxDetails(int exgMailboxId);
        /// <summary>
        /// Answers with a bool for one domain string and one organization id.
        /// </summary>
        bool IsDomainPartOfOrganization(string domain, int organizationId);
        /// <summary>
        /// Returns the same ExgAddMailboxDto type it takes. Its user parameter is named apiUserId,
        /// while the per-mailbox changes use headerApiUserId.
        /// </summary>
        BRARENEX.Workflow.Amazon.ExgAddMailboxDto AddExgMailbox(BRARENEX.Workflow.Amazon.ExgAddMailboxDto newMailbox, int apiUserId);
        BRARENEX.Workflow.Apis.Models.Results.ExgMailBoxDetailsResult GetExgMailBoxDetails(int exgMailboxId);
        /// <summary>
        /// The search takes an ExgMailboxSearchDto and returns ExgMailBoxDetailsResult items, the
        /// same type GetExgMailBoxDetails returns for one id.
        /// </summary>
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Results.ExgMailBoxDetailsResult> GetAllExgMailBoxs(BRARENEX.Workflow.Apis.Models.ExchangeServer.ExgMailboxSearchDto searchDto);
        /// <summary>
        /// Creation takes a CreateArchiveMailboxDto, the update an UpdateArchiveMailboxDto and the
        /// status change an UpdateArchiveMailboxStatusDto. All three, and the read, return
        /// ArchiveResourceMailboxSettingsResult.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.ArchiveResourceMailboxSettingsResult AddArchiveMailbox(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.CreateArchiveMailboxDto arcMbxDet, int headerApiUserId);
        BRARENEX.Workflow.Apis.Models.Results.ArchiveResourceMailboxSettingsResult GetArchiveMailboxSettings(int mailboxId);
        BRARENEX.Workflow.Apis.Models.Results.ArchiveResourceMailboxSettingsResult UpdateArchiveMailbox(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateArchiveMailboxDto arcMbxDet, int headerApiUserId);
        BRARENEX.Workflow.Apis.Models.Results.ArchiveResourceMailboxSettingsResult UpdateArchiveMailboxStatus(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateArchiveMailboxStatusDto arcMbxDet, int headerApiUserId);
        BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateUserGeneralPropertiesDto UpdateUserGeneralProperties(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateUserGeneralPropertiesDto input, int headerApiUserId);
        BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateUserGeneralPropertiesDto GetUserMailboxGeneralProperties(int mailboxId);
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Exchange.EmailAddressDto> GetUserMailboxEmailAddresses(int mailboxId);
        /// <summary>
        /// Each address change takes its own DTO type from the ExchangeServer models and returns a
        /// list of EmailAddressDto, the type GetUserMailboxEmailAddresses returns.
        /// </summary>
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Exchange.EmailAddressDto> AddUserMailboxEmailAddresses(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.AddUserMailboxEmailAddressDto mbxDet, int headerApiUserId);
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Exchange.EmailAddressDto> DeleteUserMailboxEmailAddresses(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.DeleteUserMailboxEmailAddressDto mbxDet, int headerApiUserId);
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Exchange.EmailAddressDto> SetPrimaryEmailAddresses(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.SetPrimaryEmailAddressDto mbxDet, int headerApiUserId);
        /// <summary>
        /// Send-on-behalf users are read, added and removed as an ExchangeRecipientListDto.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetUserSendOnBehalfUsers(int mailboxId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto AddUserSendOnBehalfUsers(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto RemoveUserSendOnBehalfUsers(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        BRARENEX.Workflow.Apis.Models.ExchangeServer.UserMailboxAdvancedPropertiesDto GetUserMailboxAdvancedProperties(int mailboxId);
        BRARENEX.Workflow.Apis.Models.ExchangeServer.UserMailboxAdvancedPropertiesDto UpdateUserMailboxAdvancedProperties(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UserMailboxAdvancedPropertiesDto input, int headerApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetUserAcceptedSenders(int mailboxId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto AddUserAcceptedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto RemoveUserAcceptedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetUserRejectedSenders(int mailboxId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto AddUserRejectedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto RemoveUserRejectedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        /// <summary>
        /// Full access and send-as each have a get, an add and a remove, all on
        /// ExchangeRecipientListDto. The send-as read is declared after its add and remove.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetUserFullAccessPermission(int mailboxId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto AddUserFullAccessPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto RemoveUserFullAccessPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto AddUserSendAsPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto RemoveUserSendAsPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetUserSendAsPermission(int mailboxId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailboxForwardingDto GetUserForwardingAddress(int mailboxId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailboxForwardingDto UpdateUserForwardingAddress(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailboxForwardingDto mbxDet, int headerApiUserId);
        /// <summary>
        /// Returns the same MailboxStatisticsResult type as the resource mailbox statistics read.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.MailboxStatisticsResult GetUserStatistics(int mailboxId);
        BRARENEX.Workflow.Apis.Models.ExchangeServer.LitigationHoldSettingsDto GetMailboxLitigationHoldSettings(int mailboxId);
        BRARENEX.Workflow.Apis.Models.ExchangeServer.LitigationHoldSettingsDto UpdateMailboxLitigationHoldSettings(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.LitigationHoldSettingsDto mbxLitigationHoldSettingsDto, int headerApiUserId);
        /// <summary>
        /// Memberships go through GetAllListsOfUserMailbox, AddUserMailboxToList and
        /// RemoveUserMailboxFromList, all on ExchangeRecipientListDto.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetAllListsOfUserMailbox(int mailboxId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto AddUserMailboxToList(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, int headerApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto RemoveUserMailboxFromList(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, int headerApiUserId);
        void SetExchangeStatus(int arg0, int organizationId);
        /// <summary>
        /// The bulk add is not per mailbox: it takes and returns an ExgBulkMailboxesDto with
        /// headerApiUserId. The bulk update below is scoped by organization id instead of mailbox
        /// id.
        /// </summary>
        BRARENEX.Workflow.Amazon.ExgBulkMailboxesDto AddExgBulkMailbox(BRARENEX.Workflow.Amazon.ExgBulkMailboxesDto input, int headerApiUserId);
        BRARENEX.Workflow.Amazon.ExgEditBulkMailboxDto UpdateExgBulkMailbox(int organizationId, BRARENEX.Workflow.Amazon.ExgEditBulkMailboxDto inputDto, int headerApiUserId);
        /// <summary>
        /// Auto-reply is written with AddAutoReplyMessage and read with
        /// GetMailboxAutoReplyConfiguration, both on ExchangeMailboxOutOfOfficeDto.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailboxOutOfOfficeDto AddAutoReplyMessage(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailboxOutOfOfficeDto mbxDet, int headerApiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailboxOutOfOfficeDto GetMailboxAutoReplyConfiguration(int mailboxId);
        /// <summary>The mailbox policy an organization's new mailboxes get when none is named.</summary>
        int GetDefaultMailboxPolicyId(int organizationId);
    }
}

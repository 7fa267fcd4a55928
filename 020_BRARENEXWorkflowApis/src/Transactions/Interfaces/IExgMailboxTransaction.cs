namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExgMailboxTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.InternalAduserByDisplayNameResult GetInternalAduserByDisplayName(string displayName);
        BRARENEX.Workflow.Apis.Models.Results.GetResult Get(int arg0);
        BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxDetailsResponseDto GetExchangeResourceMailboxDetails(int exgMailboxId);
        bool IsDomainPartOfOrganization(string domain, int organizationId);
        BRARENEX.Workflow.Amazon.ExgAddMailboxDto AddExgMailbox(BRARENEX.Workflow.Amazon.ExgAddMailboxDto newMailbox, int apiUserId);
        BRARENEX.Workflow.Apis.Models.Results.ExgMailBoxDetailsResult GetExgMailBoxDetails(int exgMailboxId);
        object GetAllExgMailBoxs(BRARENEX.Workflow.Apis.Models.ExchangeServer.ExgMailboxSearchDto searchDto);
        object AddArchiveMailbox(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.CreateArchiveMailboxDto arcMbxDet, int headerApiUserId);
        object GetArchiveMailboxSettings(int mailboxId);
        object UpdateArchiveMailbox(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateArchiveMailboxDto arcMbxDet, int headerApiUserId);
        object UpdateArchiveMailboxStatus(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateArchiveMailboxStatusDto arcMbxDet, int headerApiUserId);
        object UpdateUserGeneralProperties(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateUserGeneralPropertiesDto input, int headerApiUserId);
        object GetUserMailboxGeneralProperties(int mailboxId);
        object GetUserMailboxEmailAddresses(int mailboxId);
        object AddUserMailboxEmailAddresses(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.AddUserMailboxEmailAddressDto mbxDet, int headerApiUserId);
        object DeleteUserMailboxEmailAddresses(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.DeleteUserMailboxEmailAddressDto mbxDet, int headerApiUserId);
        object SetPrimaryEmailAddresses(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.SetPrimaryEmailAddressDto mbxDet, int headerApiUserId);
        object GetUserSendOnBehalfUsers(int mailboxId);
        object AddUserSendOnBehalfUsers(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        object RemoveUserSendOnBehalfUsers(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        object GetUserMailboxAdvancedProperties(int mailboxId);
        object UpdateUserMailboxAdvancedProperties(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UserMailboxAdvancedPropertiesDto input, int headerApiUserId);
        object GetUserAcceptedSenders(int mailboxId);
        object AddUserAcceptedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        object RemoveUserAcceptedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        object GetUserRejectedSenders(int mailboxId);
        object AddUserRejectedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        object RemoveUserRejectedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        object GetUserFullAccessPermission(int mailboxId);
        object AddUserFullAccessPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        object RemoveUserFullAccessPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        object AddUserSendAsPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        object RemoveUserSendAsPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, int headerApiUserId);
        object GetUserSendAsPermission(int mailboxId);
        object GetUserForwardingAddress(int mailboxId);
        object UpdateUserForwardingAddress(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailboxForwardingDto mbxDet, int headerApiUserId);
        object GetUserStatistics(int mailboxId);
        object GetMailboxLitigationHoldSettings(int mailboxId);
        object UpdateMailboxLitigationHoldSettings(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.LitigationHoldSettingsDto mbxLitigationHoldSettingsDto, int headerApiUserId);
        object GetAllListsOfUserMailbox(int mailboxId);
        object AddUserMailboxToList(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, int headerApiUserId);
        object RemoveUserMailboxFromList(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, int headerApiUserId);
        void SetExchangeStatus(int arg0, int organizationId);
        object AddExgBulkMailbox(BRARENEX.Workflow.Amazon.ExgBulkMailboxesDto input, int headerApiUserId);
        object UpdateExgBulkMailbox(int organizationId, BRARENEX.Workflow.Amazon.ExgEditBulkMailboxDto inputDto, int headerApiUserId);
        object AddAutoReplyMessage(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailboxOutOfOfficeDto mbxDet, int headerApiUserId);
        object GetMailboxAutoReplyConfiguration(int mailboxId);
        /// <summary>The mailbox policy an organization's new mailboxes get when none is named.</summary>
        int GetDefaultMailboxPolicyId(int organizationId);
    }
}

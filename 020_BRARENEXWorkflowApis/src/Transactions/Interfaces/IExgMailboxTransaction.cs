namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExgMailboxTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.InternalAduserByDisplayNameResult GetInternalAduserByDisplayName(object displayName);
        BRARENEX.Workflow.Apis.Models.Results.GetResult Get(object arg0);
        BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxDetailsResponseDto GetExchangeResourceMailboxDetails(int exgMailboxId);
        bool IsDomainPartOfOrganization(object domain, int organizationId);
        object AddExgMailbox(object newMailbox, object apiUserId);
        BRARENEX.Workflow.Apis.Models.Results.ExgMailBoxDetailsResult GetExgMailBoxDetails(int exgMailboxId);
        object GetAllExgMailBoxs(BRARENEX.Workflow.Apis.Models.ExchangeServer.ExgMailboxSearchDto searchDto);
        object AddArchiveMailbox(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.CreateArchiveMailboxDto arcMbxDet, object headerApiUserId);
        object GetArchiveMailboxSettings(int mailboxId);
        object UpdateArchiveMailbox(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateArchiveMailboxDto arcMbxDet, object headerApiUserId);
        object UpdateArchiveMailboxStatus(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateArchiveMailboxStatusDto arcMbxDet, object headerApiUserId);
        object UpdateUserGeneralProperties(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateUserGeneralPropertiesDto input, object headerApiUserId);
        object GetUserMailboxGeneralProperties(int mailboxId);
        object GetUserMailboxEmailAddresses(int mailboxId);
        object AddUserMailboxEmailAddresses(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.AddUserMailboxEmailAddressDto mbxDet, object headerApiUserId);
        object DeleteUserMailboxEmailAddresses(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.DeleteUserMailboxEmailAddressDto mbxDet, object headerApiUserId);
        object SetPrimaryEmailAddresses(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.SetPrimaryEmailAddressDto mbxDet, object headerApiUserId);
        object GetUserSendOnBehalfUsers(int mailboxId);
        object AddUserSendOnBehalfUsers(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, object headerApiUserId);
        object RemoveUserSendOnBehalfUsers(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, object headerApiUserId);
        object GetUserMailboxAdvancedProperties(int mailboxId);
        object UpdateUserMailboxAdvancedProperties(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UserMailboxAdvancedPropertiesDto input, object headerApiUserId);
        object GetUserAcceptedSenders(int mailboxId);
        object AddUserAcceptedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, object headerApiUserId);
        object RemoveUserAcceptedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, object headerApiUserId);
        object GetUserRejectedSenders(int mailboxId);
        object AddUserRejectedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, object headerApiUserId);
        object RemoveUserRejectedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, object headerApiUserId);
        object GetUserFullAccessPermission(int mailboxId);
        object AddUserFullAccessPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, object headerApiUserId);
        object RemoveUserFullAccessPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, object headerApiUserId);
        object AddUserSendAsPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, object headerApiUserId);
        object RemoveUserSendAsPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, object headerApiUserId);
        object GetUserSendAsPermission(int mailboxId);
        object GetUserForwardingAddress(int mailboxId);
        object UpdateUserForwardingAddress(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailboxForwardingDto mbxDet, object headerApiUserId);
        object GetUserStatistics(int mailboxId);
        object GetMailboxLitigationHoldSettings(int mailboxId);
        object UpdateMailboxLitigationHoldSettings(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.LitigationHoldSettingsDto mbxLitigationHoldSettingsDto, object headerApiUserId);
        object GetAllListsOfUserMailbox(int mailboxId);
        object AddUserMailboxToList(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, object headerApiUserId);
        object RemoveUserMailboxFromList(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, object headerApiUserId);
        void SetExchangeStatus(int arg0, int organizationId);
        object AddExgBulkMailbox(BRARENEX.Workflow.Amazon.ExgBulkMailboxesDto input, object headerApiUserId);
        object UpdateExgBulkMailbox(int organizationId, BRARENEX.Workflow.Amazon.ExgEditBulkMailboxDto inputDto, object headerApiUserId);
        object AddAutoReplyMessage(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailboxOutOfOfficeDto mbxDet, object headerApiUserId);
        object GetMailboxAutoReplyConfiguration(int mailboxId);
    }
}

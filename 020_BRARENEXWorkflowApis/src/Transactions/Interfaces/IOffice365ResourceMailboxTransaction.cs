namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IOffice365ResourceMailboxTransaction
    {
        object AddExchangeResourceMailbox(BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxDto input, long conditionalApiUserId);
        object GetOffice365ResourceMailboxDetails(int exgMailboxId);
        object GetAllResourceMailboxsList(BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxSearchDto searchDto, object conditionalApiUserId);
        void DeleteExchangeResourceMailbox(int exgMailboxId, object conditionalApiUserId);
        void AddArchiveResourceMailbox(BRARENEX.Workflow.Apis.Models.ExchangeServer.CreateArchiveMailboxDto arcMbxDet, long conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Results.ArchiveResourceMailboxSettingsResult GetArchiveResourceMailboxSettings(int mailboxId);
        void UpdateArchiveResourceMailboxStatus(BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateArchiveMailboxStatusDto arcMbxDet, long conditionalApiUserId);
        void UpdateExchangeResourceMailboxGeneralProperties(BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateUserGeneralPropertiesDto input, long conditionalApiUserId);
        object GetOffice365ResourceMailboxGeneralProperties(int mailboxId);
        object GetOffice365ResourceMailboxAdvancedProperties(int mailboxId);
        void UpdateExchangeResourceMailboxAdvancedProperties(BRARENEX.Workflow.Apis.Models.ExchangeServer.UserMailboxAdvancedPropertiesDto input, long conditionalApiUserId);
        object GetResourceMailboxEmailAddresses(int mailboxId, object conditionalApiUserId);
        void AddResourceMailboxEmailAddresses(BRARENEX.Workflow.Apis.Models.ExchangeServer.AddUserMailboxEmailAddressDto mbxDet, long conditionalApiUserId);
        void DeleteResourceMailboxEmailAddresses(BRARENEX.Workflow.Apis.Models.ExchangeServer.DeleteUserMailboxEmailAddressDto mbxDet, long conditionalApiUserId);
        void SetPrimaryEmailAddresses(BRARENEX.Workflow.Apis.Models.ExchangeServer.SetPrimaryEmailAddressDto mbxDet, long conditionalApiUserId);
        object GetResourceMailboxSendOnBehalfUsers(int mailboxId, long conditionalApiUserId);
        object AddResourceMailboxSendOnBehalfUsers(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Results.CurrenciesResult RemoveResourceMailboxSendOnBehalfUsers(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        object GetResourceMailboxAcceptedSenders(int mailboxId, object conditionalApiUserId);
        void AddResourceMailboxAcceptedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        void RemoveResourceMailboxAcceptedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        object GetResourceMailboxRejectedSenders(int mailboxId, object conditionalApiUserId);
        void AddResourceMailboxRejectedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        void RemoveResourceMailboxRejectedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        object GetUserFullAccessPermission(int mailboxId, long conditionalApiUserId);
        string AddUserFullAccessPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        object RemoveUserFullAccessPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        string AddUserSendAsPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        object RemoveUserSendAsPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        object GetUserSendAsPermission(int mailboxId, long conditionalApiUserId);
        object GetUserForwardingAddress(int mailboxId, object conditionalApiUserId);
        void UpdateUserForwardingAddress(BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailboxForwardingDto mbxDet, long conditionalApiUserId);
        object GetResourceMailboxStatistics(int mailboxId, object conditionalApiUserId);
        string AddDelegatesForResourceMailbox(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, object conditionalApiUserId);
        object GetDelegatesForResourceMailbox(int mailboxId, object conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Results.CurrenciesResult RemoveDelegatesForResourceMailbox(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, object conditionalApiUserId);
        string AddBookInPolicyRequest(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, object conditionalApiUserId);
        object GetBookInPolicyUsers(int mailboxId, object conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Results.CurrenciesResult RemoveBookInPolicyRequest(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, object conditionalApiUserId);
        void AddRequestInPolicyRequest(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, object conditionalApiUserId);
        object GetRequestInPolicyUsers(int mailboxId, object conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Results.CurrenciesResult RemoveRequestInPolicyRequest(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, object conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Results.CurrenciesResult AddResourceMailboxOutPolicyUsers(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, object conditionalApiUserId);
        object GetResourceMailboxOutPolicyUsers(int mailboxId, object conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Results.CurrenciesResult RemoveResourceMailboxOutPolicyUsers(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, object conditionalApiUserId);
        void UpdateResourceMaiboxPolicySettings(BRARENEX.Web.Models.Exchange.ResourceMailboxPropertiesDto input, object conditionalApiUserId);
        object GetOffice365ResourceMaiboxPolicySettings(int mailboxId);
        object GetAllListsOfResourceMailbox(int mailboxId, object conditionalApiUserId);
        string AddRemoveResourceMailboxToList(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, object conditionalApiUserId, int arg3);
    }
}

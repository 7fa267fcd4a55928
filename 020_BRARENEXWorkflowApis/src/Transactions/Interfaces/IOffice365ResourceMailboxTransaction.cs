namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IOffice365ResourceMailboxTransaction
    {
        object AddExchangeResourceMailbox(BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxDto input, long conditionalApiUserId);
        object GetOffice365ResourceMailboxDetails(int exgMailboxId);
        object GetAllResourceMailboxsList(BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxSearchDto searchDto, long conditionalApiUserId);
        void DeleteExchangeResourceMailbox(int exgMailboxId, long conditionalApiUserId);
        void AddArchiveResourceMailbox(BRARENEX.Workflow.Apis.Models.ExchangeServer.CreateArchiveMailboxDto arcMbxDet, long conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Results.ArchiveResourceMailboxSettingsResult GetArchiveResourceMailboxSettings(int mailboxId);
        void UpdateArchiveResourceMailboxStatus(BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateArchiveMailboxStatusDto arcMbxDet, long conditionalApiUserId);
        void UpdateExchangeResourceMailboxGeneralProperties(BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateUserGeneralPropertiesDto input, long conditionalApiUserId);
        object GetOffice365ResourceMailboxGeneralProperties(int mailboxId);
        object GetOffice365ResourceMailboxAdvancedProperties(int mailboxId);
        void UpdateExchangeResourceMailboxAdvancedProperties(BRARENEX.Workflow.Apis.Models.ExchangeServer.UserMailboxAdvancedPropertiesDto input, long conditionalApiUserId);
        object GetResourceMailboxEmailAddresses(int mailboxId, long conditionalApiUserId);
        void AddResourceMailboxEmailAddresses(BRARENEX.Workflow.Apis.Models.ExchangeServer.AddUserMailboxEmailAddressDto mbxDet, long conditionalApiUserId);
        void DeleteResourceMailboxEmailAddresses(BRARENEX.Workflow.Apis.Models.ExchangeServer.DeleteUserMailboxEmailAddressDto mbxDet, long conditionalApiUserId);
        void SetPrimaryEmailAddresses(BRARENEX.Workflow.Apis.Models.ExchangeServer.SetPrimaryEmailAddressDto mbxDet, long conditionalApiUserId);
        object GetResourceMailboxSendOnBehalfUsers(int mailboxId, long conditionalApiUserId);
        object AddResourceMailboxSendOnBehalfUsers(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        System.Tuple<string, string> RemoveResourceMailboxSendOnBehalfUsers(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        object GetResourceMailboxAcceptedSenders(int mailboxId, long conditionalApiUserId);
        void AddResourceMailboxAcceptedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        void RemoveResourceMailboxAcceptedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        object GetResourceMailboxRejectedSenders(int mailboxId, long conditionalApiUserId);
        void AddResourceMailboxRejectedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        void RemoveResourceMailboxRejectedSenders(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        object GetUserFullAccessPermission(int mailboxId, long conditionalApiUserId);
        string AddUserFullAccessPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        object RemoveUserFullAccessPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        string AddUserSendAsPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        object RemoveUserSendAsPermission(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet, long conditionalApiUserId);
        object GetUserSendAsPermission(int mailboxId, long conditionalApiUserId);
        object GetUserForwardingAddress(int mailboxId, long conditionalApiUserId);
        void UpdateUserForwardingAddress(BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailboxForwardingDto mbxDet, long conditionalApiUserId);
        object GetResourceMailboxStatistics(int mailboxId, long conditionalApiUserId);
        string AddDelegatesForResourceMailbox(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, long conditionalApiUserId);
        object GetDelegatesForResourceMailbox(int mailboxId, long conditionalApiUserId);
        System.Tuple<string, string> RemoveDelegatesForResourceMailbox(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, long conditionalApiUserId);
        string AddBookInPolicyRequest(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, long conditionalApiUserId);
        object GetBookInPolicyUsers(int mailboxId, long conditionalApiUserId);
        System.Tuple<string, string> RemoveBookInPolicyRequest(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, long conditionalApiUserId);
        void AddRequestInPolicyRequest(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, long conditionalApiUserId);
        object GetRequestInPolicyUsers(int mailboxId, long conditionalApiUserId);
        System.Tuple<string, string> RemoveRequestInPolicyRequest(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, long conditionalApiUserId);
        System.Tuple<string, string> AddResourceMailboxOutPolicyUsers(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, long conditionalApiUserId);
        object GetResourceMailboxOutPolicyUsers(int mailboxId, long conditionalApiUserId);
        System.Tuple<string, string> RemoveResourceMailboxOutPolicyUsers(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, long conditionalApiUserId);
        void UpdateResourceMaiboxPolicySettings(BRARENEX.Web.Models.Exchange.ResourceMailboxPropertiesDto input, long conditionalApiUserId);
        object GetOffice365ResourceMaiboxPolicySettings(int mailboxId);
        object GetAllListsOfResourceMailbox(int mailboxId, long conditionalApiUserId);
        string AddRemoveResourceMailboxToList(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input, long conditionalApiUserId, int arg3);
    }
}

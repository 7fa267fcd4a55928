namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExchangeResourceMailboxTransaction
    {
        object CreateExchangeResourceMailbox(BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxDto input, object apiUser, object apiPassword);
        int GetOwnerAduserId(object ownerUpn, object organizationId, object apiUser, object apiPassword);
        object SearchExchangeResourceMailboxDetails(BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxSearchDto searchDto);
        void UpdateExchangeResourceMailboxEnableDisable(int exgMailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.ExgMailboxEnableDisableDto input);
        void DeleteExchangeResourceMailbox(int exgMailboxId, object apiUser, object apiPassword);
        void EnableArchiveMailbox(int mailboxId, object archiveQuota, object archiveWarningQuota, object apiUser, object apiPassword);
        object GetArchiveMailboxDetails(int mailboxId, object apiUser, object apiPassword);
        void UpdateArchiveMailboxSettings(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateArchiveMailboxDto arcMbxDet, object apiUser, object apiPassword);
        void EnableDisableArchiveMailbox(int mailboxId, object isArchiveEnabled, object apiUser, object apiPassword);
        void UpdateExchangeResourceMailboxGeneralProperties(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateUserGeneralPropertiesDto input);
        object GetExchangeResourceMailboxGeneralProeprties(int mailboxId);
        object GetExchangeResourceMailboxAdvancedPropeties(int mailboxId);
        void UpdateExchangeResourceMailboxAdvancedProperties(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UserMailboxAdvancedPropertiesDto input);
        object GetEmailAddresses(int mailboxId, object apiUser, object apiPassword);
        void AddEmailAddresses(int mailboxId, object emailAddress, object apiUser, object apiPassword);
        void RemoveEmailAddresses(int mailboxId, object emailAddress, object apiUser, object apiPassword);
        void SetPrimaryEmailAddresses(int mailboxId, object emailAddress, object apiUser, object apiPassword);
        object GetSendOnBehalfPermission(int mailboxId, object apiUser, object apiPassword);
        void AddSendOnBehalfPermission(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        void RemoveSendOnBehalfPermission(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        object GetMailboxAcceptedSenders(int mailboxId, object apiUser, object apiPassword);
        void AddMailboxAcceptedSenders(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        void RemoveMailboxAcceptedSenders(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        object GetMailboxRejectedSenders(int mailboxId, object apiUser, object apiPassword);
        void AddMailboxRejectedSenders(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        void RemoveMailboxRejectedSenders(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        object GetUserFullAccessPermission(int mailboxId, object apiUser, object apiPassword);
        void AddUserFullAccessPermissions(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        void RemoveUserFullAccessPermissions(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        void AddUserSendAsPermissions(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        void RemoveUserSendAsPermissions(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        object GetUserSendAsPermissions(int mailboxId, object apiUser, object apiPassword);
        object GetUserForwardingSMTPAddress(int mailboxId, object apiUser, object apiPassword);
        void UpdateUserForwardingAddress(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailboxForwardingDto mbxDet, object apiUser, object apiPassword);
        object GetUserMailboxStatistics(int mailboxId, object apiUser, object apiPassword);
        object GetUserMailboxMemberships(int mailboxId, object apiUser, object apiPassword);
        void AddUserMailboxToDistributionLists(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        void RemoveUserMailboxFromDistributionLists(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        void AddDelegatesForResourceMailbox(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        object GetDelegatesForResourceMailbox(int mailboxId, object apiUser, object apiPassword);
        void RemoveDelegatesForResourceMailbox(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        void AddResourceMailboxBookInPolicyRequest(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        object GetResourceMailboxBookInPolicyUsers(int mailboxId, object apiUser, object apiPassword);
        void RemoveResourceMailboxBookInPolicyUsers(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        void AddResourceMailboxRequestInPolicyUsers(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        object GetResourceMailboxRequestInPolicyUsers(int mailboxId, object apiUser, object apiPassword);
        void RemoveResourceMailboxRequestInPolicyUsers(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        void AddResourceMailboxOutPolicyUsers(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        object GetResourceMailboxOutPolicyUsers(int mailboxId, object apiUser, object apiPassword);
        void RemoveResourceMailboxOutPolicyUsers(int mailboxId, object recipientUpn, object apiUser, object apiPassword);
        void UpdateResourceMaiboxPolicySettings(int mailboxId, BRARENEX.Web.Models.Exchange.ResourceMailboxPropertiesDto input, object apiUser, object apiPassword);
        object GetResourceMaiboxPolicySettings(int mailboxId, object apiUser, object apiPassword);
    }
}

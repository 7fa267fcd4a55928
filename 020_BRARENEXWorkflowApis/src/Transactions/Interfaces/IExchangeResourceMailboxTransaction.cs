namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExchangeResourceMailboxTransaction
    {
        object CreateExchangeResourceMailbox(BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxDto input, string apiUser, string apiPassword);
        int GetOwnerAduserId(string ownerUpn, int organizationId, string apiUser, string apiPassword);
        object SearchExchangeResourceMailboxDetails(BRARENEX.Web.Models.Exchange.ExchangeResourceMailboxSearchDto searchDto);
        void UpdateExchangeResourceMailboxEnableDisable(int exgMailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.ExgMailboxEnableDisableDto input);
        void DeleteExchangeResourceMailbox(int exgMailboxId, string apiUser, string apiPassword);
        void EnableArchiveMailbox(int mailboxId, int archiveQuota, int archiveWarningQuota, string apiUser, string apiPassword);
        object GetArchiveMailboxDetails(int mailboxId, string apiUser, string apiPassword);
        void UpdateArchiveMailboxSettings(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateArchiveMailboxDto arcMbxDet, string apiUser, string apiPassword);
        void EnableDisableArchiveMailbox(int mailboxId, bool isArchiveEnabled, string apiUser, string apiPassword);
        void UpdateExchangeResourceMailboxGeneralProperties(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdateUserGeneralPropertiesDto input);
        object GetExchangeResourceMailboxGeneralProeprties(int mailboxId);
        object GetExchangeResourceMailboxAdvancedPropeties(int mailboxId);
        void UpdateExchangeResourceMailboxAdvancedProperties(int mailboxId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UserMailboxAdvancedPropertiesDto input);
        object GetEmailAddresses(int mailboxId, string apiUser, string apiPassword);
        void AddEmailAddresses(int mailboxId, string emailAddress, string apiUser, string apiPassword);
        void RemoveEmailAddresses(int mailboxId, string emailAddress, string apiUser, string apiPassword);
        void SetPrimaryEmailAddresses(int mailboxId, string emailAddress, string apiUser, string apiPassword);
        object GetSendOnBehalfPermission(int mailboxId, string apiUser, string apiPassword);
        void AddSendOnBehalfPermission(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void RemoveSendOnBehalfPermission(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        object GetMailboxAcceptedSenders(int mailboxId, string apiUser, string apiPassword);
        void AddMailboxAcceptedSenders(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void RemoveMailboxAcceptedSenders(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        object GetMailboxRejectedSenders(int mailboxId, string apiUser, string apiPassword);
        void AddMailboxRejectedSenders(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void RemoveMailboxRejectedSenders(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        object GetUserFullAccessPermission(int mailboxId, string apiUser, string apiPassword);
        void AddUserFullAccessPermissions(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void RemoveUserFullAccessPermissions(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void AddUserSendAsPermissions(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void RemoveUserSendAsPermissions(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        object GetUserSendAsPermissions(int mailboxId, string apiUser, string apiPassword);
        object GetUserForwardingSMTPAddress(int mailboxId, string apiUser, string apiPassword);
        void UpdateUserForwardingAddress(int mailboxId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailboxForwardingDto mbxDet, string apiUser, string apiPassword);
        object GetUserMailboxStatistics(int mailboxId, string apiUser, string apiPassword);
        object GetUserMailboxMemberships(int mailboxId, string apiUser, string apiPassword);
        void AddUserMailboxToDistributionLists(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void RemoveUserMailboxFromDistributionLists(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void AddDelegatesForResourceMailbox(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        object GetDelegatesForResourceMailbox(int mailboxId, string apiUser, string apiPassword);
        void RemoveDelegatesForResourceMailbox(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void AddResourceMailboxBookInPolicyRequest(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        object GetResourceMailboxBookInPolicyUsers(int mailboxId, string apiUser, string apiPassword);
        void RemoveResourceMailboxBookInPolicyUsers(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void AddResourceMailboxRequestInPolicyUsers(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        object GetResourceMailboxRequestInPolicyUsers(int mailboxId, string apiUser, string apiPassword);
        void RemoveResourceMailboxRequestInPolicyUsers(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void AddResourceMailboxOutPolicyUsers(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        object GetResourceMailboxOutPolicyUsers(int mailboxId, string apiUser, string apiPassword);
        void RemoveResourceMailboxOutPolicyUsers(int mailboxId, string recipientUpn, string apiUser, string apiPassword);
        void UpdateResourceMaiboxPolicySettings(int mailboxId, BRARENEX.Web.Models.Exchange.ResourceMailboxPropertiesDto input, string apiUser, string apiPassword);
        object GetResourceMaiboxPolicySettings(int mailboxId, string apiUser, string apiPassword);
    }
}

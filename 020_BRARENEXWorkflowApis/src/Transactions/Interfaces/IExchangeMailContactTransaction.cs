using System.Net;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExchangeMailContactTransaction
    {
        HttpStatusCode AddContact(object organizationId, object apiUserId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactDto input);
        string GetAllExchangeMailContacts(object organizationId, object apiUserId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactSearchDto searchDto);
        string GetExchangeMailContactDetails(int mailContactId, object organizationId, object apiUserId);
        string GetMailContactAcceptedSenders(int mailContactId, object organizationId, object apiUserId, object isAccountAdmin);
        HttpStatusCode AddMailContactAcceptedSenders(int mailContactId, object idList, object isAccountAdmin, object apiUserId, object organizationId);
        string RemoveMailContactAcceptedSenders(int mailContactId, object idList, object isAccountAdmin, object apiUserId, object organizationId);
        string GetMailContactRejectedSenders(int mailContactId, object organizationId, object apiUserId, object isAccountAdmin);
        HttpStatusCode AddMailContactRejectedSenders(int mailContactId, object idList, object isAccountAdmin, object apiUserId, object organizationId);
        string RemoveMailContactRejectedSenders(int mailContactId, object idList, object isAccountAdmin, object apiUserId, object organizationId);
        string GetMailContactEmailAddresses(int mailContactId, object organizationId, object apiUserId, object isAccountAdmin);
        HttpStatusCode AddMailContactEmailAddress(int mailContactId, BRARENEX.Workflow.Apis.Models.ExchangeServer.AddRecipientEmailAddressDto contactDet, object apiUserId, object organizationId, object isAccountAdmin);
        string RemoveMailContactEmailAddress(int mailContactId, BRARENEX.Workflow.Apis.Models.ExchangeServer.DeleteRecipientEmailAddressDto contactDet, object apiUserId, object organizationId, object isAccountAdmin);
        string SetMailContactPrimaryEmailAddress(int mailContactId, BRARENEX.Workflow.Apis.Models.ExchangeServer.SetRecipientPrimaryEmailAddressDto contactDet, object apiUserId, object organizationId, object isAccountAdmin);
        string SetMailContactExternalEmailAddress(int mailContactId, BRARENEX.Workflow.Apis.Models.ExchangeServer.SetRecipientPrimaryEmailAddressDto contactDet, object apiUserId, object organizationId, object isAccountAdmin);
        string GetMailContactGeneralSettings(int mailContactId, object organizationId, object apiUserId, object isAccountAdmin);
        string UpdateMailContactGeneralSettings(int mailContactId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactGeneralPropertiesDto contactDet, object organizationId, object apiUserId, object isAccountAdmin);
        string GetMailContactAdvancedProperties(int mailContactId, object organizationId, object apiUserId, object isAccountAdmin);
        string UpdateMailContactAdvancedSettings(int mailContactId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactAdvancedPropertiesDto contactDet, object organizationId, object apiUserId, object isAccountAdmin);
        string DeleteMailContact(int mailContactId, object organizationId);
        string UpdateMailContact(int mailContactId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactDto input);
    }
}

/*
 * Declares the mail contact operations of an organization: adding, listing and reading contacts,
 * their accepted and rejected sender lists, their email addresses, and their general and advanced
 * settings, plus delete and update. Most members identify a contact by mailContactId and scope it
 * with an organization id, an API user id and an isAccountAdmin flag. Adds report an
 * HttpStatusCode, while removals, sets, updates and the delete return a string. The integer
 * parameters come in different orders from member to member, so each call must follow its own
 * signature.
 */
using System.Net;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExchangeMailContactTransaction
    {
        /// <summary>
        /// Creating, listing and reading details take the organization id before the API user id
        /// and carry no account-admin flag.
        /// </summary>
        HttpStatusCode AddContact(int organizationId, int apiUserId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactDto input);
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactDetailsDto> GetAllExchangeMailContacts(int organizationId, int apiUserId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactSearchDto searchDto);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactDetailsDto GetExchangeMailContactDetails(int mailContactId, int organizationId, int apiUserId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetMailContactAcceptedSenders(int mailContactId, int organizationId, int apiUserId, bool isAccountAdmin);
        /// <summary>
        /// Senders are given as a list of int ids, not addresses. Here the flag comes before
        /// apiUserId and organizationId, which is the reverse of the Get members above.
        /// </summary>
        HttpStatusCode AddMailContactAcceptedSenders(int mailContactId, System.Collections.Generic.List<int> idList, bool isAccountAdmin, int apiUserId, int organizationId);
        string RemoveMailContactAcceptedSenders(int mailContactId, System.Collections.Generic.List<int> idList, bool isAccountAdmin, int apiUserId, int organizationId);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto GetMailContactRejectedSenders(int mailContactId, int organizationId, int apiUserId, bool isAccountAdmin);
        HttpStatusCode AddMailContactRejectedSenders(int mailContactId, System.Collections.Generic.List<int> idList, bool isAccountAdmin, int apiUserId, int organizationId);
        string RemoveMailContactRejectedSenders(int mailContactId, System.Collections.Generic.List<int> idList, bool isAccountAdmin, int apiUserId, int organizationId);
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Exchange.EmailAddressDto> GetMailContactEmailAddresses(int mailContactId, int organizationId, int apiUserId, bool isAccountAdmin);
        /// <summary>
        /// The address-change DTOs come from the ExchangeServer models. This add returns an
        /// HttpStatusCode, while the remove and both sets return a string.
        /// </summary>
        HttpStatusCode AddMailContactEmailAddress(int mailContactId, BRARENEX.Workflow.Apis.Models.ExchangeServer.AddRecipientEmailAddressDto contactDet, int apiUserId, int organizationId, bool isAccountAdmin);
        string RemoveMailContactEmailAddress(int mailContactId, BRARENEX.Workflow.Apis.Models.ExchangeServer.DeleteRecipientEmailAddressDto contactDet, int apiUserId, int organizationId, bool isAccountAdmin);
        string SetMailContactPrimaryEmailAddress(int mailContactId, BRARENEX.Workflow.Apis.Models.ExchangeServer.SetRecipientPrimaryEmailAddressDto contactDet, int apiUserId, int organizationId, bool isAccountAdmin);
        /// <summary>
        /// Takes the same SetRecipientPrimaryEmailAddressDto type as the primary address setter
        /// above.
        /// </summary>
        string SetMailContactExternalEmailAddress(int mailContactId, BRARENEX.Workflow.Apis.Models.ExchangeServer.SetRecipientPrimaryEmailAddressDto contactDet, int apiUserId, int organizationId, bool isAccountAdmin);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactGeneralPropertiesDto GetMailContactGeneralSettings(int mailContactId, int organizationId, int apiUserId, bool isAccountAdmin);
        /// <summary>
        /// Unlike the address members, the settings members take organizationId before apiUserId.
        /// </summary>
        string UpdateMailContactGeneralSettings(int mailContactId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactGeneralPropertiesDto contactDet, int organizationId, int apiUserId, bool isAccountAdmin);
        BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactAdvancedPropertiesDto GetMailContactAdvancedProperties(int mailContactId, int organizationId, int apiUserId, bool isAccountAdmin);
        string UpdateMailContactAdvancedSettings(int mailContactId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactAdvancedPropertiesDto contactDet, int organizationId, int apiUserId, bool isAccountAdmin);
        /// <summary>
        /// Delete and the plain update take no API user id or account-admin flag, and
        /// UpdateMailContact does not take an organization id either.
        /// </summary>
        string DeleteMailContact(int mailContactId, int organizationId);
        string UpdateMailContact(int mailContactId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactDto input);
    }
}

/*
 * Declares the mail contact operations: adding, a filtered listing, reading, deletion, and get and
 * change pairs for accepted senders, rejected senders, email addresses, and general and advanced
 * settings. Each get takes only the contact id. Each change other than deletion takes the contact
 * id, a DTO and conditionalApiUserId, and returns ApiResult<bool>. Deletion takes only the two
 * ids.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IOffice365MailContactTransaction
    {
        /// <summary>
        /// Adding takes only the contact DTO and returns it wrapped in an ApiResult.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactDto> AddExchangeMailContact(BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactDto input);
        /// <summary>
        /// Filters by a GroupFilterDto from the attribute filters together with a search DTO.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactDto>> GetExchangeMailContactByFilter(BRARENEX.Workflow.Apis.Attributes.Filters.GroupFilterDto filter, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactSearchDto searchDto);
        /// <summary>
        /// Returns an ExchangeMailContactDetailsDto in a GenericResponse, a different type from the
        /// ExchangeMailContactDto that add and list use.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.GenericResponse<BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactDetailsDto> GetExchangeMailContactById(int mailContactId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto> GetMailContactAcceptedSenders(int mailContactId);
        /// <summary>
        /// Accepted senders are added and removed with the same ExchangeRecipientListDto type that
        /// GetMailContactAcceptedSenders returns. The rejected-sender calls below follow that
        /// pattern.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> UpdateMailContactAcceptedSenders(int mailContactId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto contactDet, int conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> RemoveMailContactAcceptedSenders(int mailContactId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto contactDet, int conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto> GetMailContactRejectedSenders(int mailContactId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> UpdateMailContactRejectedSenders(int mailContactId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto contactDet, int conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> RemoveMailContactRejectedSenders(int mailContactId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto contactDet, int conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Exchange.EmailAddressDto>> GetMailContactEmailAddresses(int mailContactId);
        /// <summary>
        /// Address changes use the ExchangeServer recipient DTOs rather than the EmailAddressDto
        /// list that the read returns.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> AddMailContactEmailAddress(int mailContactId, BRARENEX.Workflow.Apis.Models.ExchangeServer.AddRecipientEmailAddressDto contactDet, int conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> DeleteMailContactEmailAddress(int mailContactId, BRARENEX.Workflow.Apis.Models.ExchangeServer.DeleteRecipientEmailAddressDto contactDet, int conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> SetMailContactPrimaryEmailAddress(int mailContactId, BRARENEX.Workflow.Apis.Models.ExchangeServer.SetRecipientPrimaryEmailAddressDto contactDet, int conditionalApiUserId);
        /// <summary>
        /// Setting the external address reuses SetRecipientPrimaryEmailAddressDto, the same type
        /// used to set the primary address.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> SetMailContactExternalEmailAddress(int mailContactId, BRARENEX.Workflow.Apis.Models.ExchangeServer.SetRecipientPrimaryEmailAddressDto contactDet, int conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactGeneralPropertiesDto> GetMailContactGeneralSettings(int mailContactId);
        /// <summary>
        /// Takes the same ExchangeMailContactGeneralPropertiesDto type that the general read
        /// returns. The advanced pair below does the same with its advanced DTO.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> UpdateMailContactGeneralSettings(int mailContactId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactGeneralPropertiesDto contactDet, int conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactAdvancedPropertiesDto> GetMailContactAdvancedSettings(int mailContactId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> UpdateMailContactAdvancedSettings(int mailContactId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactAdvancedPropertiesDto contactDet, int conditionalApiUserId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> DeleteMailContact(int mailContactId, int conditionalApiUserId);
    }
}

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IOffice365MailContactTransaction
    {
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<object> AddExchangeMailContact(BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactDto arg0);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<object> GetExchangeMailContactByFilter(BRARENEX.Workflow.Apis.Attributes.Filters.GroupFilterDto arg0, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactSearchDto searchDto);
        BRARENEX.Workflow.Apis.Common.Results.ApiResult GetExchangeMailContactById(int mailContactId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<object> GetMailContactAcceptedSenders(int mailContactId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<object> UpdateMailContactAcceptedSenders(int mailContactId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto contactDet, object arg2);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<object> RemoveMailContactAcceptedSenders(int mailContactId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto contactDet, object arg2);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<object> GetMailContactRejectedSenders(int mailContactId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<object> UpdateMailContactRejectedSenders(int mailContactId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto contactDet, object arg2);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<object> RemoveMailContactRejectedSenders(int mailContactId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto contactDet, object arg2);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<object> GetMailContactEmailAddresses(int mailContactId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<object> AddMailContactEmailAddress(int mailContactId, BRARENEX.Workflow.Apis.Models.ExchangeServer.AddRecipientEmailAddressDto contactDet, object arg2);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<object> DeleteMailContactEmailAddress(int mailContactId, BRARENEX.Workflow.Apis.Models.ExchangeServer.DeleteRecipientEmailAddressDto contactDet, object arg2);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<object> SetMailContactPrimaryEmailAddress(int mailContactId, BRARENEX.Workflow.Apis.Models.ExchangeServer.SetRecipientPrimaryEmailAddressDto contactDet, object arg2);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<object> SetMailContactExternalEmailAddress(int mailContactId, BRARENEX.Workflow.Apis.Models.ExchangeServer.SetRecipientPrimaryEmailAddressDto contactDet, object arg2);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<object> GetMailContactGeneralSettings(int mailContactId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<object> UpdateMailContactGeneralSettings(int mailContactId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactGeneralPropertiesDto contactDet, object arg2);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<object> GetMailContactAdvancedSettings(int mailContactId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<object> UpdateMailContactAdvancedSettings(int mailContactId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeMailContactAdvancedPropertiesDto contactDet, object arg2);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<object> DeleteMailContact(int mailContactId, object arg1);
    }
}

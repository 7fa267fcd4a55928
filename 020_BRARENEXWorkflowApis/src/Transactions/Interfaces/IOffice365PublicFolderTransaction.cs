namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IOffice365PublicFolderTransaction
    {
        object GetExchangePublicFolders(object apiUserId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangePublicFolderSearchDto searchDto);
        object AddExchangePublicFolder(object apiUserId, object organizationId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangePublicFolderDto input);
        BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult GetOffice365PublicFolderDetails(object apiUserId, object organizationId, int publicFolderId);
        void ThrowEntityNotFoundException(int publicFolderId);
        void ThrowModelValidationException(object pFRemoveWaringForDuplicateInstance);
        void DeleteOffice365PF(object apiUserId, object pfDet);
        object QueueRebuildServicesToDeleteOffice365PF(object inputParams, object asPrimaryDomain, int qId);
        void UpdateExchangePublicFolderGeneralProperties(object apiUserId, object mappedModelDto);
        void UpdateExchangePublicFolderAdvancedProperties(object apiUserId, object mailFolder);
        BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult GetOffice365PublicFolderPermissions(object apiUserId, object organizationId, int publicFolderId);
        void UpdateExchangePublicFolderPermissions(object apiUserId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdatePFClientPermission input);
        BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult GetPublicFolderAcceptedSenders(object apiUserId, object organizationId, int publicFolderId);
        void AddPublicFolderAcceptedSenders(object apiUserId, int publicFolderId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input);
        void RemovePublicFolderAcceptedSenders(object apiUserId, int publicFolderId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input);
        BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult GetPublicFolderRejectedSenders(object apiUserId, object organizationId, int publicFolderId);
        void AddPublicFolderRejectedSenders(object apiUserId, int publicFolderId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input);
        void RemovePublicFolderRejectedSenders(object apiUserId, int publicFolderId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet);
        BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult GetPublicFolderEmailAddresses(object apiUserId, object organizationId, int publicFolderId);
        object AddPublicFolderEmailAddresses(object apiUserId, int publicFolderId, object emailAddresses);
        object DeletePublicFolderEmailAddresses(object apiUserId, object arg1, int publicFolderId, object emailAddresses);
        BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult GetPublicFolderForwardingAddress(object apiUserId, object organizationId, int publicFolderId);
        BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult UpdatePublicFolderForwardingAddress(object apiUserId, object arg1, int publicFolderId, object forwardingAddressId, object deliverToMailboxAndForward);
        void UpdatePublicFolderEnableDisableStatus(object apiUserId, object arg1, int publicFolderId, object isEnabled);
    }
}

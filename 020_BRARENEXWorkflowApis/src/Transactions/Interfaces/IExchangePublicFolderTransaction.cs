/*
 * Declares the public folder operations: searching, creating, reading and deleting folders, and
 * managing their general and advanced properties, client permissions, accepted and rejected
 * senders, email addresses, forwarding and enabled state. Every member except the two Throw
 * helpers and the delete queue takes apiUserId first. The Get members return an
 * Office365PublicFolderDetailsResult. The delete and both property updates take such a result back
 * in, so a caller reads a folder before changing it through those three.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExchangePublicFolderTransaction
    {
        /// <summary>
        /// This search is the only folder read without an organization id; it takes the API user id
        /// and a search DTO.
        /// </summary>
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult> GetExchangePublicFolders(int apiUserId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangePublicFolderSearchDto searchDto);
        BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult AddExchangePublicFolder(int apiUserId, int organizationId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangePublicFolderDto input);
        BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult GetExchangePublicFolderDetails(int apiUserId, int organizationId, int publicFolderId);
        /// <summary>
        /// Both helpers are void and take only a folder id or a message text.
        /// </summary>
        void ThrowEntityNotFoundException(int publicFolderId);
        void ThrowModelValidationException(string message);
        /// <summary>
        /// Takes the folder's details result rather than its id.
        /// </summary>
        void DeleteExchangePF(int apiUserId, BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult pfDet);
        /// <summary>
        /// Works on string-to-string parameter maps: it takes one map together with a primary
        /// domain and a queue id, and returns another map.
        /// </summary>
        System.Collections.Generic.Dictionary<string, string> QueueRebuildServicesToDeleteExchangePF(System.Collections.Generic.Dictionary<string, string> inputParams, string asPrimaryDomain, int qId);
        void UpdateExchangePublicFolderGeneralProperties(int apiUserId, BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult mappedModelDto);
        void UpdateExchangePublicFolderAdvancedProperties(int apiUserId, BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult mailFolder);
        BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult GetExchangePublicFolderPermissions(int apiUserId, int organizationId, int publicFolderId);
        /// <summary>
        /// Takes neither an organization id nor a folder id, so its target can come only from the
        /// UpdatePFClientPermission DTO or the API user id.
        /// </summary>
        void UpdateExchangePublicFolderPermissions(int apiUserId, BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdatePFClientPermission input);
        BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult GetPublicFolderAcceptedSenders(int apiUserId, int organizationId, int publicFolderId);
        /// <summary>
        /// Sender changes take a folder id and an ExchangeRecipientListDto but no organization id,
        /// and they return nothing.
        /// </summary>
        void AddPublicFolderAcceptedSenders(int apiUserId, int publicFolderId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input);
        void RemovePublicFolderAcceptedSenders(int apiUserId, int publicFolderId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input);
        BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult GetPublicFolderRejectedSenders(int apiUserId, int organizationId, int publicFolderId);
        void AddPublicFolderRejectedSenders(int apiUserId, int publicFolderId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto input);
        void RemovePublicFolderRejectedSenders(int apiUserId, int publicFolderId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangeRecipientListDto mbxDet);
        BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult GetPublicFolderEmailAddresses(int apiUserId, int organizationId, int publicFolderId);
        /// <summary>
        /// Addresses go in as plain strings and come back as EmailAddressDto items. The delete,
        /// unlike the add, also takes an organization id.
        /// </summary>
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Exchange.EmailAddressDto> AddPublicFolderEmailAddresses(int apiUserId, int publicFolderId, System.Collections.Generic.List<string> emailAddresses);
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Exchange.EmailAddressDto> DeletePublicFolderEmailAddresses(int apiUserId, int organizationId, int publicFolderId, System.Collections.Generic.List<string> emailAddresses);
        BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult GetPublicFolderForwardingAddress(int apiUserId, int organizationId, int publicFolderId);
        /// <summary>
        /// Forwarding is set by an int address id plus the deliverToMailboxAndForward flag, and the
        /// member returns a details result.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.Office365PublicFolderDetailsResult UpdatePublicFolderForwardingAddress(int apiUserId, int organizationId, int publicFolderId, int forwardingAddressId, bool deliverToMailboxAndForward);
        void UpdatePublicFolderEnableDisableStatus(int apiUserId, int organizationId, int publicFolderId, bool isEnabled);
    }
}

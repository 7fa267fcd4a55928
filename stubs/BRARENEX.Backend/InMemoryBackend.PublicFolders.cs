// Stand-in for the control panel's backend (see InMemoryBackend.cs): the public folders of hosted
// Exchange and Office 365 organizations (recipients of InMemoryBackend.Exchange.cs). One set of
// members serves both transactions; their differently named ones delegate.
using System.Collections.Generic;
using System.Linq;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Models.Organization;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    public partial class InMemoryBackend : IExchangePublicFolderTransaction, IOffice365PublicFolderTransaction
    {
        /// <summary>The entity type of a public folder among an organization's queued operations.</summary>
        public const int PublicFolderEntityTypeId = 5;

        /// <summary>Deletions of public folders queued for the provisioning worker, as handed in.</summary>
        public List<Dictionary<string, string>> QueuedPublicFolderDeletions { get; } = new List<Dictionary<string, string>>();

        private Office365PublicFolderDetailsResult PublicFolder(int organizationId, int publicFolderId)
        {
            var r = Recipients.Find(publicFolderId);
            if (r == null || r.Kind != RecipientKinds.PublicFolder || (organizationId != 0 && r.OrganizationId != organizationId))
                return null;
            var forwarding = Setting<ExchangePublicFolderForwardingDto>(r.Id);
            return new Office365PublicFolderDetailsResult
            {
                PublicFolderId = r.Id,
                PFName = r.DisplayName,
                PublicFolderAddress = r.PrimarySmtpAddress,
                AsPrimaryDomain = r.PrimarySmtpAddress?.Split('@').Last(),
                OrganizationId = r.OrganizationId,
                OrganizationEntityTypeId = PublicFolderEntityTypeId,
                IsEnabled = r.IsActive,
                EmailAddresses = Addresses(r.Id),
                AcceptedSenders = r.List("AcceptedSenders").ToList(),
                RejectedSenders = r.List("RejectedSenders").ToList(),
                ForwardingAddressId = forwarding.ForwardingAddressId,
                DeliverToMailboxAndForward = forwarding.DeliverToMailboxAndForward,
                Permissions = Setting<List<UpdatePFClientPermission>>(r.Id)
            };
        }

        public List<Office365PublicFolderDetailsResult> GetExchangePublicFolders(int apiUserId, ExchangePublicFolderSearchDto searchDto) =>
            RecipientsOf(RecipientKinds.PublicFolder, searchDto.OrganizationId).Select(r => PublicFolder(0, r.Id)).ToList();

        public Office365PublicFolderDetailsResult AddExchangePublicFolder(int apiUserId, int organizationId, ExchangePublicFolderDto input) =>
            PublicFolder(0, AddRecipient(RecipientKinds.PublicFolder, organizationId, apiUserId, input.PFName, input.PublicFolderAddress).Id);

        public Office365PublicFolderDetailsResult GetExchangePublicFolderDetails(int apiUserId, int organizationId, int publicFolderId) => PublicFolder(organizationId, publicFolderId);
        public Office365PublicFolderDetailsResult GetOffice365PublicFolderDetails(int apiUserId, int organizationId, int publicFolderId) => PublicFolder(organizationId, publicFolderId);
        public void ThrowEntityNotFoundException(int publicFolderId) => throw new NotFoundException($"Public folder {publicFolderId} was not found.");
        public void ThrowModelValidationException(string message) => throw new BadRequestException(message);
        public void DeleteExchangePF(int apiUserId, Office365PublicFolderDetailsResult pfDet) => Recipients.Remove(pfDet.PublicFolderId);
        public void DeleteOffice365PF(int apiUserId, Office365PublicFolderDetailsResult pfDet) => DeleteExchangePF(apiUserId, pfDet);

        public Dictionary<string, string> QueueRebuildServicesToDeleteExchangePF(Dictionary<string, string> inputParams, string asPrimaryDomain, int qId)
        {
            var queued = new Dictionary<string, string>(inputParams) { ["AsPrimaryDomain"] = asPrimaryDomain, ["QueuedOperationId"] = qId.ToString() };
            QueuedPublicFolderDeletions.Add(queued);
            return queued;
        }

        public Dictionary<string, string> QueueRebuildServicesToDeleteOffice365PF(Dictionary<string, string> inputParams, string asPrimaryDomain, int qId) => QueueRebuildServicesToDeleteExchangePF(inputParams, asPrimaryDomain, qId);

        public void UpdateExchangePublicFolderGeneralProperties(int apiUserId, Office365PublicFolderDetailsResult mappedModelDto) =>
            Recipient(mappedModelDto.PublicFolderId).DisplayName = mappedModelDto.PFName;

        /// <summary>The advanced properties a folder keeps are its recipient lists and forwarding, set by their own members.</summary>
        public void UpdateExchangePublicFolderAdvancedProperties(int apiUserId, Office365PublicFolderDetailsResult mailFolder) => Recipient(mailFolder.PublicFolderId);

        public Office365PublicFolderDetailsResult GetExchangePublicFolderPermissions(int apiUserId, int organizationId, int publicFolderId) => PublicFolder(organizationId, publicFolderId);
        public Office365PublicFolderDetailsResult GetOffice365PublicFolderPermissions(int apiUserId, int organizationId, int publicFolderId) => PublicFolder(organizationId, publicFolderId);

        /// <summary>Sets a recipient's access rights on the folder (none: its entry goes).</summary>
        public void UpdateExchangePublicFolderPermissions(int apiUserId, UpdatePFClientPermission input)
        {
            var permissions = Setting<List<UpdatePFClientPermission>>(input.PublicFolderId);
            permissions.RemoveAll(p => p.RecipientId == Recipient(input.RecipientId).Id);
            if (!string.IsNullOrEmpty(input.AccessRights))
                permissions.Add(input);
            Put(input.PublicFolderId, permissions);
        }

        public Office365PublicFolderDetailsResult GetPublicFolderAcceptedSenders(int apiUserId, int organizationId, int publicFolderId) => PublicFolder(organizationId, publicFolderId);
        public void AddPublicFolderAcceptedSenders(int apiUserId, int publicFolderId, ExchangeRecipientListDto input) => Change(publicFolderId, "AcceptedSenders", IdsOrAddress(input), true);
        public void RemovePublicFolderAcceptedSenders(int apiUserId, int publicFolderId, ExchangeRecipientListDto input) => Change(publicFolderId, "AcceptedSenders", IdsOrAddress(input), false);
        public Office365PublicFolderDetailsResult GetPublicFolderRejectedSenders(int apiUserId, int organizationId, int publicFolderId) => PublicFolder(organizationId, publicFolderId);
        public void AddPublicFolderRejectedSenders(int apiUserId, int publicFolderId, ExchangeRecipientListDto input) => Change(publicFolderId, "RejectedSenders", IdsOrAddress(input), true);
        public void RemovePublicFolderRejectedSenders(int apiUserId, int publicFolderId, ExchangeRecipientListDto mbxDet) => Change(publicFolderId, "RejectedSenders", IdsOrAddress(mbxDet), false);
        public Office365PublicFolderDetailsResult GetPublicFolderEmailAddresses(int apiUserId, int organizationId, int publicFolderId) => PublicFolder(organizationId, publicFolderId);

        public List<EmailAddressDto> AddPublicFolderEmailAddresses(int apiUserId, int publicFolderId, List<string> emailAddresses)
        {
            emailAddresses.ForEach(a => AddAddress(publicFolderId, a));
            return Addresses(publicFolderId);
        }

        public List<EmailAddressDto> DeletePublicFolderEmailAddresses(int apiUserId, int organizationId, int publicFolderId, List<string> emailAddresses) => RemoveAddresses(publicFolderId, emailAddresses);
        public Office365PublicFolderDetailsResult GetPublicFolderForwardingAddress(int apiUserId, int organizationId, int publicFolderId) => PublicFolder(organizationId, publicFolderId);

        public Office365PublicFolderDetailsResult UpdatePublicFolderForwardingAddress(int apiUserId, int organizationId, int publicFolderId, int forwardingAddressId, bool deliverToMailboxAndForward)
        {
            Put(publicFolderId, new ExchangePublicFolderForwardingDto { ForwardingAddressId = forwardingAddressId == 0 ? 0 : Recipient(forwardingAddressId).Id, DeliverToMailboxAndForward = deliverToMailboxAndForward });
            return PublicFolder(organizationId, publicFolderId);
        }

        public void UpdatePublicFolderEnableDisableStatus(int apiUserId, int organizationId, int publicFolderId, bool isEnabled) => Recipient(publicFolderId).IsActive = isEnabled;
    }
}

// Stand-in for the control panel's backend (see InMemoryBackend.cs): the recipients of its hosted
// Exchange and Office 365 organizations (mailboxes, resource mailboxes, distribution lists, mail
// contacts, public folders), their addresses, recipient lists and settings, and the user mailboxes.
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using BRARENEX.Web.Models.Exchange;
using BRARENEX.Workflow.Amazon;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Models.Organization;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    /// <summary>
    /// A recipient of an organization's mail service. Its recipient lists (senders accepted or
    /// rejected, users with rights on it, members, ...) hold recipient ids by list name; its settings
    /// are the property sets last handed in, by type.
    /// </summary>
    public class RecipientRecord : IRecord
    {
        public int Id { get; set; }
        public string Kind { get; set; }
        public int MailboxTypeId { get; set; } = 1;
        public int OrganizationId { get; set; }
        public int OwnerId { get; set; }
        public int OwnerRecipientId { get; set; }
        public string DisplayName { get; set; }
        public string PrimarySmtpAddress { get; set; }
        public bool IsActive { get; set; } = true;
        public bool IsHiveMailMigrationMailbox { get; set; }
        public List<EmailAddressDto> EmailAddresses { get; } = new List<EmailAddressDto>();
        public Dictionary<string, List<int>> Lists { get; } = new Dictionary<string, List<int>>();
        public Dictionary<System.Type, object> Settings { get; } = new Dictionary<System.Type, object>();

        public List<int> List(string name) => Lists.TryGetValue(name, out var ids) ? ids : Lists[name] = new List<int>();

        public T Setting<T>() where T : class, new() => Settings.TryGetValue(typeof(T), out var value) ? (T)value : new T();
    }

    public static class RecipientKinds
    {
        public const string Mailbox = "Mailbox", ResourceMailbox = "ResourceMailbox", DistributionList = "DistributionList",
            MailContact = "MailContact", PublicFolder = "PublicFolder";
    }

    public partial class InMemoryBackend
    {
        /// <summary>The backend starts with what its database holds and serves its Exchange provisioning API (ExchangeApi.cs).</summary>
        public InMemoryBackend()
        {
            Load();
            ExchangeApi.Serve(this);
        }

        public Table<RecipientRecord> Recipients { get; } = new Table<RecipientRecord>();
        /// <summary>The organizations' Exchange provisioning status, by organization.</summary>
        public Dictionary<int, int> ExchangeStatus { get; } = new Dictionary<int, int>();
        /// <summary>Requests for many mailboxes at once, as handed in.</summary>
        public List<object> BulkMailboxRequests { get; } = new List<object>();

        public RecipientRecord Recipient(int id) => Recipients.Find(id) ?? throw new NotFoundException($"Recipient {id} was not found.");

        private RecipientRecord AddRecipient(string kind, int organizationId, int ownerId, string displayName, string address, int id = 0)
        {
            var recipient = Recipients.Add(new RecipientRecord { Id = id, Kind = kind, OrganizationId = organizationId, OwnerId = ownerId, DisplayName = displayName, PrimarySmtpAddress = address });
            if (!string.IsNullOrEmpty(address))
                recipient.EmailAddresses.Add(new EmailAddressDto { Address = address, IsPrimary = true });
            return recipient;
        }

        private IEnumerable<RecipientRecord> RecipientsOf(string kind, int? organizationId) =>
            Recipients.All().Where(r => r.Kind == kind && (organizationId == null || organizationId == 0 || r.OrganizationId == organizationId));

        /// <summary>The recipient of an address (its primary or another of its addresses).</summary>
        public int RecipientIdOf(string address) =>
            Recipients.All().FirstOrDefault(r => r.EmailAddresses.Any(a => string.Equals(a.Address, address, StringComparison.OrdinalIgnoreCase)))?.Id
            ?? throw new NotFoundException($"No recipient has the address {address}.");

        private static IEnumerable<int> Ids(ExchangeRecipientListDto recipients) =>
            recipients.IdList != null && recipients.IdList.Count > 0 ? recipients.IdList
            : recipients.RecipientId > 0 ? new[] { recipients.RecipientId } : new int[0];

        private IEnumerable<int> IdsOrAddress(ExchangeRecipientListDto recipients) =>
            Ids(recipients).Any() || string.IsNullOrEmpty(recipients.RecipientUpn) ? Ids(recipients) : new[] { RecipientIdOf(recipients.RecipientUpn) };

        public ExchangeRecipientListDto Listed(int id, string list) => new ExchangeRecipientListDto { IdList = Recipient(id).List(list).ToList() };

        private ExchangeRecipientListDto Change(int id, string list, IEnumerable<int> ids, bool add)
        {
            var entries = Recipient(id).List(list);
            foreach (var other in ids.ToList())
            {
                Recipient(other);
                if (!add)
                    entries.Remove(other);
                else if (!entries.Contains(other))
                    entries.Add(other);
            }
            return Listed(id, list);
        }

        private ExchangeRecipientListDto Change(int id, string list, string address, bool add) => Change(id, list, new[] { RecipientIdOf(address) }, add);

        /// <summary>The distribution lists a recipient is a member of.</summary>
        public ExchangeRecipientListDto Memberships(int id) =>
            new ExchangeRecipientListDto { IdList = Recipients.All().Where(l => l.List("Members").Contains(Recipient(id).Id)).Select(l => l.Id).ToList() };

        private ExchangeRecipientListDto ChangeMemberships(int id, IEnumerable<int> listIds, bool add)
        {
            foreach (var listId in listIds.ToList())
                Change(listId, "Members", new[] { id }, add);
            return Memberships(id);
        }

        public T Setting<T>(int id) where T : class, new() => Recipient(id).Setting<T>();

        private T Put<T>(int id, T value) where T : class => (T)(Recipient(id).Settings[typeof(T)] = value);

        public List<EmailAddressDto> Addresses(int id) => Recipient(id).EmailAddresses.ToList();

        private List<EmailAddressDto> AddAddress(int id, string address)
        {
            var recipient = Recipient(id);
            if (Recipients.All().Any(r => r.EmailAddresses.Any(a => string.Equals(a.Address, address, StringComparison.OrdinalIgnoreCase))))
                throw new ConflictException($"The address {address} is in use.");
            recipient.EmailAddresses.Add(new EmailAddressDto { Address = address });
            return Addresses(id);
        }

        private List<EmailAddressDto> RemoveAddresses(int id, IEnumerable<string> addresses)
        {
            var recipient = Recipient(id);
            foreach (var address in addresses)
            {
                if (string.Equals(address, recipient.PrimarySmtpAddress, StringComparison.OrdinalIgnoreCase))
                    throw new BadRequestException($"The primary address {address} cannot be removed.");
                recipient.EmailAddresses.RemoveAll(a => string.Equals(a.Address, address, StringComparison.OrdinalIgnoreCase));
            }
            return Addresses(id);
        }

        private List<EmailAddressDto> SetPrimary(int id, string address)
        {
            var recipient = Recipient(id);
            var primary = recipient.EmailAddresses.FirstOrDefault(a => string.Equals(a.Address, address, StringComparison.OrdinalIgnoreCase))
                          ?? throw new NotFoundException($"Recipient {id} has no address {address}.");
            recipient.EmailAddresses.ForEach(a => a.IsPrimary = a == primary);
            recipient.PrimarySmtpAddress = primary.Address;
            return Addresses(id);
        }

        private ArchiveResourceMailboxSettingsResult EnableArchive(int id, int quota, int warningQuota)
        {
            var archive = Setting<ArchiveResourceMailboxSettingsResult>(id);
            if (archive.ArchiveStatus == "Active")
                throw new ConflictException($"Recipient {id} has an archive mailbox.");
            archive.ArchiveStatus = "Active";
            archive.ArchiveQuota = quota;
            archive.ArchiveWarningQuota = warningQuota;
            archive.ArchiveMailboxDetails = "In-Place Archive - " + Recipient(id).DisplayName;
            return Put(id, archive);
        }

        private ArchiveResourceMailboxSettingsResult UpdateArchive(int id, UpdateArchiveMailboxDto settings)
        {
            var archive = Setting<ArchiveResourceMailboxSettingsResult>(id);
            if (archive.ArchiveStatus != "Active")
                throw new BadRequestException($"Recipient {id} has no archive mailbox enabled.");
            archive.ArchiveQuota = settings.ArchiveQuota;
            archive.ArchiveWarningQuota = settings.ArchiveWarningQuota;
            archive.AutoExpandingArchive = settings.AutoExpandingArchive;
            return archive;
        }

        private ArchiveResourceMailboxSettingsResult SetArchiveStatus(int id, bool enabled)
        {
            var archive = Setting<ArchiveResourceMailboxSettingsResult>(id);
            if (archive.ArchiveStatus == null && enabled)
                return EnableArchive(id, 0, 0);
            if (archive.ArchiveStatus != null)
                archive.ArchiveStatus = enabled ? "Active" : "None";
            return Put(id, archive);
        }

        private static ExgMailBoxDetailsResult MailboxDetails(RecipientRecord r) => new ExgMailBoxDetailsResult
        {
            Id = r.Id,
            OrganizationId = r.OrganizationId,
            MailboxTypeId = r.MailboxTypeId,
            MailboxPrimarySmtpAddress = r.PrimarySmtpAddress,
            MailboxFriendlyName = r.DisplayName,
            IsHiveMailMigrationMailbox = r.IsHiveMailMigrationMailbox
        };
    }

    public partial class InMemoryBackend : IExgMailboxTransaction, IOffice365MailboxTransaction
    {
        public InternalAduserByDisplayNameResult GetInternalAduserByDisplayName(string displayName) =>
            Recipients.All().Where(r => r.DisplayName == displayName).Select(r => new InternalAduserByDisplayNameResult { ApiUserId = r.OwnerId, ADUserId = r.Id }).FirstOrDefault();

        GetResult IExgMailboxTransaction.Get(int arg0) => Recipients.Find(arg0) is RecipientRecord r ? new GetResult { IsActive = r.IsActive, Type = r.Kind } : null;

        public ExchangeResourceMailboxDetailsResponseDto GetExchangeResourceMailboxDetails(int exgMailboxId) => Mapper.Map<ExchangeResourceMailboxDetailsResponseDto>(Recipient(exgMailboxId));

        public ExgAddMailboxDto AddExgMailbox(ExgAddMailboxDto newMailbox, int apiUserId)
        {
            // A mailbox the Exchange API made is recorded with the panel user it was made for.
            if (Recipients.Find(newMailbox.Id) is RecipientRecord made && made.Kind == RecipientKinds.Mailbox)
            {
                made.OwnerId = apiUserId;
                return newMailbox;
            }
            var address = newMailbox.UserName + "@" + newMailbox.Domain;
            if (Recipients.All().Any(r => r.EmailAddresses.Any(a => string.Equals(a.Address, address, StringComparison.OrdinalIgnoreCase))))
                throw new ConflictException($"The address {address} is in use.");
            newMailbox.Id = AddRecipient(RecipientKinds.Mailbox, newMailbox.OrganizationId, apiUserId, newMailbox.DisplayName, address, newMailbox.Id).Id;
            return newMailbox;
        }

        public ExgMailBoxDetailsResult GetExgMailBoxDetails(int exgMailboxId) => MailboxDetails(Recipient(exgMailboxId));

        public List<ExgMailBoxDetailsResult> GetAllExgMailBoxs(ExgMailboxSearchDto searchDto) =>
            RecipientsOf(RecipientKinds.Mailbox, searchDto?.OrganizationId).Select(MailboxDetails).ToList();

        public ArchiveResourceMailboxSettingsResult AddArchiveMailbox(int mailboxId, CreateArchiveMailboxDto arcMbxDet, int headerApiUserId) => EnableArchive(mailboxId, arcMbxDet.ArchiveQuota, arcMbxDet.ArchiveWarningQuota);
        public ArchiveResourceMailboxSettingsResult GetArchiveMailboxSettings(int mailboxId) => Setting<ArchiveResourceMailboxSettingsResult>(mailboxId);
        public ArchiveResourceMailboxSettingsResult UpdateArchiveMailbox(int mailboxId, UpdateArchiveMailboxDto arcMbxDet, int headerApiUserId) => UpdateArchive(mailboxId, arcMbxDet);
        public ArchiveResourceMailboxSettingsResult UpdateArchiveMailboxStatus(int mailboxId, UpdateArchiveMailboxStatusDto arcMbxDet, int headerApiUserId) => SetArchiveStatus(mailboxId, arcMbxDet.IsArchiveEnabled || arcMbxDet.IsEnabled);
        public UpdateUserGeneralPropertiesDto UpdateUserGeneralProperties(int mailboxId, UpdateUserGeneralPropertiesDto input, int headerApiUserId) => Put(mailboxId, input);
        public UpdateUserGeneralPropertiesDto GetUserMailboxGeneralProperties(int mailboxId) => Setting<UpdateUserGeneralPropertiesDto>(mailboxId);
        public List<EmailAddressDto> GetUserMailboxEmailAddresses(int mailboxId) => Addresses(mailboxId);
        public List<EmailAddressDto> AddUserMailboxEmailAddresses(int mailboxId, AddUserMailboxEmailAddressDto mbxDet, int headerApiUserId) => AddAddress(mailboxId, mbxDet.EmailAddress);
        public List<EmailAddressDto> DeleteUserMailboxEmailAddresses(int mailboxId, DeleteUserMailboxEmailAddressDto mbxDet, int headerApiUserId) => RemoveAddresses(mailboxId, new[] { mbxDet.EmailAddress });
        public List<EmailAddressDto> SetPrimaryEmailAddresses(int mailboxId, SetPrimaryEmailAddressDto mbxDet, int headerApiUserId) => SetPrimary(mailboxId, mbxDet.EmailAddress);
        public ExchangeRecipientListDto GetUserSendOnBehalfUsers(int mailboxId) => Listed(mailboxId, "SendOnBehalf");
        public ExchangeRecipientListDto AddUserSendOnBehalfUsers(int mailboxId, ExchangeRecipientListDto mbxDet, int headerApiUserId) => Change(mailboxId, "SendOnBehalf", IdsOrAddress(mbxDet), true);
        public ExchangeRecipientListDto RemoveUserSendOnBehalfUsers(int mailboxId, ExchangeRecipientListDto mbxDet, int headerApiUserId) => Change(mailboxId, "SendOnBehalf", IdsOrAddress(mbxDet), false);
        public UserMailboxAdvancedPropertiesDto GetUserMailboxAdvancedProperties(int mailboxId) => Setting<UserMailboxAdvancedPropertiesDto>(mailboxId);
        public UserMailboxAdvancedPropertiesDto UpdateUserMailboxAdvancedProperties(int mailboxId, UserMailboxAdvancedPropertiesDto input, int headerApiUserId) => Put(mailboxId, input);
        public ExchangeRecipientListDto GetUserAcceptedSenders(int mailboxId) => Listed(mailboxId, "AcceptedSenders");
        public ExchangeRecipientListDto AddUserAcceptedSenders(int mailboxId, ExchangeRecipientListDto mbxDet, int headerApiUserId) => Change(mailboxId, "AcceptedSenders", IdsOrAddress(mbxDet), true);
        public ExchangeRecipientListDto RemoveUserAcceptedSenders(int mailboxId, ExchangeRecipientListDto mbxDet, int headerApiUserId) => Change(mailboxId, "AcceptedSenders", IdsOrAddress(mbxDet), false);
        public ExchangeRecipientListDto GetUserRejectedSenders(int mailboxId) => Listed(mailboxId, "RejectedSenders");
        public ExchangeRecipientListDto AddUserRejectedSenders(int mailboxId, ExchangeRecipientListDto mbxDet, int headerApiUserId) => Change(mailboxId, "RejectedSenders", IdsOrAddress(mbxDet), true);
        public ExchangeRecipientListDto RemoveUserRejectedSenders(int mailboxId, ExchangeRecipientListDto mbxDet, int headerApiUserId) => Change(mailboxId, "RejectedSenders", IdsOrAddress(mbxDet), false);
        public ExchangeRecipientListDto GetUserFullAccessPermission(int mailboxId) => Listed(mailboxId, "FullAccess");
        public ExchangeRecipientListDto AddUserFullAccessPermission(int mailboxId, ExchangeRecipientListDto mbxDet, int headerApiUserId) => Change(mailboxId, "FullAccess", IdsOrAddress(mbxDet), true);
        public ExchangeRecipientListDto RemoveUserFullAccessPermission(int mailboxId, ExchangeRecipientListDto mbxDet, int headerApiUserId) => Change(mailboxId, "FullAccess", IdsOrAddress(mbxDet), false);
        public ExchangeRecipientListDto AddUserSendAsPermission(int mailboxId, ExchangeRecipientListDto mbxDet, int headerApiUserId) => Change(mailboxId, "SendAs", IdsOrAddress(mbxDet), true);
        public ExchangeRecipientListDto RemoveUserSendAsPermission(int mailboxId, ExchangeRecipientListDto mbxDet, int headerApiUserId) => Change(mailboxId, "SendAs", IdsOrAddress(mbxDet), false);
        public ExchangeRecipientListDto GetUserSendAsPermission(int mailboxId) => Listed(mailboxId, "SendAs");
        public ExchangeMailboxForwardingDto GetUserForwardingAddress(int mailboxId) => Setting<ExchangeMailboxForwardingDto>(mailboxId);
        public ExchangeMailboxForwardingDto UpdateUserForwardingAddress(int mailboxId, ExchangeMailboxForwardingDto mbxDet, int headerApiUserId) => Put(mailboxId, mbxDet);

        /// <summary>The mailbox's size and item count: the backend keeps no mail, so both are none.</summary>
        public MailboxStatisticsResult GetUserStatistics(int mailboxId) => new MailboxStatisticsResult { MailboxId = Recipient(mailboxId).Id };

        public LitigationHoldSettingsDto GetMailboxLitigationHoldSettings(int mailboxId) => Setting<LitigationHoldSettingsDto>(mailboxId);
        public LitigationHoldSettingsDto UpdateMailboxLitigationHoldSettings(int mailboxId, LitigationHoldSettingsDto mbxLitigationHoldSettingsDto, int headerApiUserId) => Put(mailboxId, mbxLitigationHoldSettingsDto);
        public ExchangeRecipientListDto GetAllListsOfUserMailbox(int mailboxId) => Memberships(mailboxId);
        public ExchangeRecipientListDto AddUserMailboxToList(int mailboxId, ExchangeRecipientListDto input, int headerApiUserId) => ChangeMemberships(mailboxId, IdsOrAddress(input), true);
        public ExchangeRecipientListDto RemoveUserMailboxFromList(int mailboxId, ExchangeRecipientListDto input, int headerApiUserId) => ChangeMemberships(mailboxId, IdsOrAddress(input), false);
        public void SetExchangeStatus(int arg0, int organizationId) => ExchangeStatus[organizationId] = arg0;

        public ExgBulkMailboxesDto AddExgBulkMailbox(ExgBulkMailboxesDto input, int headerApiUserId)
        {
            BulkMailboxRequests.Add(input);
            return input;
        }

        public ExgEditBulkMailboxDto UpdateExgBulkMailbox(int organizationId, ExgEditBulkMailboxDto inputDto, int headerApiUserId)
        {
            BulkMailboxRequests.Add(inputDto);
            return inputDto;
        }

        public ExchangeMailboxOutOfOfficeDto AddAutoReplyMessage(int mailboxId, ExchangeMailboxOutOfOfficeDto mbxDet, int headerApiUserId) => Put(mailboxId, mbxDet);
        public ExchangeMailboxOutOfOfficeDto GetMailboxAutoReplyConfiguration(int mailboxId) => Setting<ExchangeMailboxOutOfOfficeDto>(mailboxId);

        public bool IsDomainPartOfOrganization(string domain, int organizationId) =>
            ExchangeMailDomains.All().Any(d => d.OrganizationId == organizationId && string.Equals(d.MailDomain, domain, StringComparison.OrdinalIgnoreCase));

        /// <summary>The mailbox policy of the organization marked default (0: none).</summary>
        public int GetDefaultMailboxPolicyId(int organizationId) => DefaultMailboxPolicies.TryGetValue(organizationId, out var policyId) ? policyId : 0;

        public Dictionary<int, int> DefaultMailboxPolicies { get; } = new Dictionary<int, int>();

        // What Office 365 sets itself for its mailboxes.

        public void ChangeUserMailboxPassword(int mailboxId, UserMailboxPasswordDto input, int apiUserId) => Put(mailboxId, input);
        public UpdateMailboxASyncDto UpdateMailboxASyncPolicy(int mailboxId, UpdateMailboxASyncDto input, int apiUserId) => Put(mailboxId, input);
        public UpdateMailboxASyncDto GetMailboxASyncPolicy(int mailboxId) => Setting<UpdateMailboxASyncDto>(mailboxId);
    }
}

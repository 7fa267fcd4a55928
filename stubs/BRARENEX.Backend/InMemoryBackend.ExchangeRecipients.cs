// Stand-in for the control panel's backend (see InMemoryBackend.cs): resource mailboxes,
// distribution lists and mail contacts of hosted Exchange and Office 365 (recipients of
// InMemoryBackend.Exchange.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using AutoMapper;
using BRARENEX.Web.Models.Exchange;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Dtos;
using BRARENEX.Workflow.Apis.Models;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Models.Organization;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Models.Sites;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    public partial class InMemoryBackend
    {
        /// <summary>
        /// Adds or removes the recipients of the input to a list of a recipient; answers the ids of
        /// those that are no recipients (none: empty).
        /// </summary>
        private string ChangeOrFail(int id, string list, ExchangeRecipientListDto input, bool add)
        {
            var ids = IdsOrAddress(input).ToList();
            var failed = ids.Where(other => Recipients.Find(other) == null).ToList();
            Change(id, list, ids.Except(failed), add);
            return string.Join(",", failed);
        }

        private Tuple<string, string> ChangeOrFailWithMessage(int id, string list, ExchangeRecipientListDto input, bool add)
        {
            var failed = ChangeOrFail(id, list, input, add);
            return Tuple.Create(failed, failed.Length == 0 ? null : "These recipients were not found: " + failed);
        }

        private RecipientRecord InOrganization(int id, int organizationId) =>
            Recipient(id) is RecipientRecord r && (organizationId == 0 || r.OrganizationId == organizationId) ? r : throw new NotFoundException($"Recipient {id} was not found.");

        private RecipientRecord AddResourceMailbox(ExchangeResourceMailboxDto input, int ownerId)
        {
            var recipient = AddRecipient(RecipientKinds.ResourceMailbox, input.OrganizationId, ownerId, input.DisplayName, input.PrimarySmtpAddress);
            recipient.OwnerRecipientId = string.IsNullOrEmpty(input.OwnerUpn) ? 0 : RecipientIdOf(input.OwnerUpn);
            return recipient;
        }

        private List<ExchangeResourceMailboxDetailsResponseDto> ResourceMailboxes(ExchangeResourceMailboxSearchDto searchDto) =>
            RecipientsOf(RecipientKinds.ResourceMailbox, searchDto?.OrganizationId)
                .Where(r => searchDto == null || searchDto.OwnerADUserId <= 0 || r.OwnerRecipientId == searchDto.OwnerADUserId)
                .Select(Mapper.Map<ExchangeResourceMailboxDetailsResponseDto>).ToList();
    }

    public partial class InMemoryBackend : IExchangeResourceMailboxTransaction
    {
        public ExchangeResourceMailboxDetailsResponseDto CreateExchangeResourceMailbox(ExchangeResourceMailboxDto input, string apiUser, string apiPassword) =>
            Mapper.Map<ExchangeResourceMailboxDetailsResponseDto>(AddResourceMailbox(input, 0));

        public int GetOwnerAduserId(string ownerUpn, int organizationId, string apiUser, string apiPassword) =>
            string.IsNullOrEmpty(ownerUpn) ? 0 : InOrganization(RecipientIdOf(ownerUpn), organizationId).Id;

        public List<ExchangeResourceMailboxDetailsResponseDto> SearchExchangeResourceMailboxDetails(ExchangeResourceMailboxSearchDto searchDto) => ResourceMailboxes(searchDto);
        public void UpdateExchangeResourceMailboxEnableDisable(int exgMailboxId, ExgMailboxEnableDisableDto input) => Recipient(exgMailboxId).IsActive = input.IsEnabled;
        public void DeleteExchangeResourceMailbox(int exgMailboxId, string apiUser, string apiPassword) => Recipients.Remove(Recipient(exgMailboxId).Id);
        public void EnableArchiveMailbox(int mailboxId, int archiveQuota, int archiveWarningQuota, string apiUser, string apiPassword) => EnableArchive(mailboxId, archiveQuota, archiveWarningQuota);
        public ArchiveResourceMailboxSettingsResult GetArchiveMailboxDetails(int mailboxId, string apiUser, string apiPassword) => Setting<ArchiveResourceMailboxSettingsResult>(mailboxId);
        public void UpdateArchiveMailboxSettings(int mailboxId, UpdateArchiveMailboxDto arcMbxDet, string apiUser, string apiPassword) => UpdateArchive(mailboxId, arcMbxDet);
        public void EnableDisableArchiveMailbox(int mailboxId, bool isArchiveEnabled, string apiUser, string apiPassword) => SetArchiveStatus(mailboxId, isArchiveEnabled);
        public void UpdateExchangeResourceMailboxGeneralProperties(int mailboxId, UpdateUserGeneralPropertiesDto input) => Put(mailboxId, input);
        public UpdateUserGeneralPropertiesDto GetExchangeResourceMailboxGeneralProeprties(int mailboxId) => Setting<UpdateUserGeneralPropertiesDto>(mailboxId);
        public UserMailboxAdvancedPropertiesDto GetExchangeResourceMailboxAdvancedPropeties(int mailboxId) => Setting<UserMailboxAdvancedPropertiesDto>(mailboxId);
        public void UpdateExchangeResourceMailboxAdvancedProperties(int mailboxId, UserMailboxAdvancedPropertiesDto input) => Put(mailboxId, input);
        public List<EmailAddressDto> GetEmailAddresses(int mailboxId, string apiUser, string apiPassword) => Addresses(mailboxId);
        public void AddEmailAddresses(int mailboxId, string emailAddress, string apiUser, string apiPassword) => AddAddress(mailboxId, emailAddress);
        public void RemoveEmailAddresses(int mailboxId, string emailAddress, string apiUser, string apiPassword) => RemoveAddresses(mailboxId, new[] { emailAddress });
        public void SetPrimaryEmailAddresses(int mailboxId, string emailAddress, string apiUser, string apiPassword) => SetPrimary(mailboxId, emailAddress);
        public ExchangeRecipientListDto GetSendOnBehalfPermission(int mailboxId, string apiUser, string apiPassword) => Listed(mailboxId, "SendOnBehalf");
        public void AddSendOnBehalfPermission(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => Change(mailboxId, "SendOnBehalf", recipientUpn, true);
        public void RemoveSendOnBehalfPermission(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => Change(mailboxId, "SendOnBehalf", recipientUpn, false);
        public ExchangeRecipientListDto GetMailboxAcceptedSenders(int mailboxId, string apiUser, string apiPassword) => Listed(mailboxId, "AcceptedSenders");
        public void AddMailboxAcceptedSenders(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => Change(mailboxId, "AcceptedSenders", recipientUpn, true);
        public void RemoveMailboxAcceptedSenders(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => Change(mailboxId, "AcceptedSenders", recipientUpn, false);
        public ExchangeRecipientListDto GetMailboxRejectedSenders(int mailboxId, string apiUser, string apiPassword) => Listed(mailboxId, "RejectedSenders");
        public void AddMailboxRejectedSenders(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => Change(mailboxId, "RejectedSenders", recipientUpn, true);
        public void RemoveMailboxRejectedSenders(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => Change(mailboxId, "RejectedSenders", recipientUpn, false);
        public ExchangeRecipientListDto GetUserFullAccessPermission(int mailboxId, string apiUser, string apiPassword) => Listed(mailboxId, "FullAccess");
        public void AddUserFullAccessPermissions(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => Change(mailboxId, "FullAccess", recipientUpn, true);
        public void RemoveUserFullAccessPermissions(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => Change(mailboxId, "FullAccess", recipientUpn, false);
        public void AddUserSendAsPermissions(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => Change(mailboxId, "SendAs", recipientUpn, true);
        public void RemoveUserSendAsPermissions(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => Change(mailboxId, "SendAs", recipientUpn, false);
        public ExchangeRecipientListDto GetUserSendAsPermissions(int mailboxId, string apiUser, string apiPassword) => Listed(mailboxId, "SendAs");
        public ExchangeMailboxForwardingDto GetUserForwardingSMTPAddress(int mailboxId, string apiUser, string apiPassword) => Setting<ExchangeMailboxForwardingDto>(mailboxId);
        public void UpdateUserForwardingAddress(int mailboxId, ExchangeMailboxForwardingDto mbxDet, string apiUser, string apiPassword) => Put(mailboxId, mbxDet);
        public MailboxStatisticsResult GetUserMailboxStatistics(int mailboxId, string apiUser, string apiPassword) => GetUserStatistics(mailboxId);
        public ExchangeRecipientListDto GetUserMailboxMemberships(int mailboxId, string apiUser, string apiPassword) => Memberships(mailboxId);
        public void AddUserMailboxToDistributionLists(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => ChangeMemberships(mailboxId, new[] { RecipientIdOf(recipientUpn) }, true);
        public void RemoveUserMailboxFromDistributionLists(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => ChangeMemberships(mailboxId, new[] { RecipientIdOf(recipientUpn) }, false);
        public void AddDelegatesForResourceMailbox(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => Change(mailboxId, "Delegates", recipientUpn, true);
        public ExchangeRecipientListDto GetDelegatesForResourceMailbox(int mailboxId, string apiUser, string apiPassword) => Listed(mailboxId, "Delegates");
        public void RemoveDelegatesForResourceMailbox(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => Change(mailboxId, "Delegates", recipientUpn, false);
        public void AddResourceMailboxBookInPolicyRequest(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => Change(mailboxId, "BookInPolicy", recipientUpn, true);
        public ExchangeRecipientListDto GetResourceMailboxBookInPolicyUsers(int mailboxId, string apiUser, string apiPassword) => Listed(mailboxId, "BookInPolicy");
        public void RemoveResourceMailboxBookInPolicyUsers(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => Change(mailboxId, "BookInPolicy", recipientUpn, false);
        public void AddResourceMailboxRequestInPolicyUsers(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => Change(mailboxId, "RequestInPolicy", recipientUpn, true);
        public ExchangeRecipientListDto GetResourceMailboxRequestInPolicyUsers(int mailboxId, string apiUser, string apiPassword) => Listed(mailboxId, "RequestInPolicy");
        public void RemoveResourceMailboxRequestInPolicyUsers(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => Change(mailboxId, "RequestInPolicy", recipientUpn, false);
        public void AddResourceMailboxOutPolicyUsers(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => Change(mailboxId, "OutPolicy", recipientUpn, true);
        public ExchangeRecipientListDto GetResourceMailboxOutPolicyUsers(int mailboxId, string apiUser, string apiPassword) => Listed(mailboxId, "OutPolicy");
        public void RemoveResourceMailboxOutPolicyUsers(int mailboxId, string recipientUpn, string apiUser, string apiPassword) => Change(mailboxId, "OutPolicy", recipientUpn, false);
        public void UpdateResourceMaiboxPolicySettings(int mailboxId, ResourceMailboxPropertiesDto input, string apiUser, string apiPassword) => Put(mailboxId, input);
        public ResourceMailboxPropertiesDto GetResourceMaiboxPolicySettings(int mailboxId, string apiUser, string apiPassword) => Setting<ResourceMailboxPropertiesDto>(mailboxId);
    }

    public partial class InMemoryBackend : IOffice365ResourceMailboxTransaction
    {
        public ExchangeResourceMailboxDetailsResponseDto AddExchangeResourceMailbox(ExchangeResourceMailboxDto input, long conditionalApiUserId) =>
            Mapper.Map<ExchangeResourceMailboxDetailsResponseDto>(AddResourceMailbox(input, (int)conditionalApiUserId));

        public ExchangeResourceMailboxDetailsResponseDto GetOffice365ResourceMailboxDetails(int exgMailboxId) =>
            Recipients.Find(exgMailboxId) is RecipientRecord r && r.Kind == RecipientKinds.ResourceMailbox ? Mapper.Map<ExchangeResourceMailboxDetailsResponseDto>(r) : null;

        public List<ExchangeResourceMailboxDetailsResponseDto> GetAllResourceMailboxsList(ExchangeResourceMailboxSearchDto searchDto, long conditionalApiUserId) => ResourceMailboxes(searchDto);
        public void DeleteExchangeResourceMailbox(int exgMailboxId, long conditionalApiUserId) => Recipients.Remove(Recipient(exgMailboxId).Id);
        public void AddArchiveResourceMailbox(CreateArchiveMailboxDto arcMbxDet, long conditionalApiUserId) => EnableArchive(arcMbxDet.MailboxId, arcMbxDet.ArchiveQuota, arcMbxDet.ArchiveWarningQuota);
        public ArchiveResourceMailboxSettingsResult GetArchiveResourceMailboxSettings(int mailboxId) => Setting<ArchiveResourceMailboxSettingsResult>(mailboxId);
        public void UpdateArchiveResourceMailboxStatus(UpdateArchiveMailboxStatusDto arcMbxDet, long conditionalApiUserId) => SetArchiveStatus(arcMbxDet.MailboxId, arcMbxDet.IsEnabled);
        public void UpdateExchangeResourceMailboxGeneralProperties(UpdateUserGeneralPropertiesDto input, long conditionalApiUserId) => Put(input.MailboxId, input);
        public UpdateUserGeneralPropertiesDto GetOffice365ResourceMailboxGeneralProperties(int mailboxId) => Setting<UpdateUserGeneralPropertiesDto>(mailboxId);
        public UserMailboxAdvancedPropertiesDto GetOffice365ResourceMailboxAdvancedProperties(int mailboxId) => Setting<UserMailboxAdvancedPropertiesDto>(mailboxId);
        public void UpdateExchangeResourceMailboxAdvancedProperties(UserMailboxAdvancedPropertiesDto input, long conditionalApiUserId) => Put(input.MailboxId, input);
        public List<EmailAddressDto> GetResourceMailboxEmailAddresses(int mailboxId, long conditionalApiUserId) => Addresses(mailboxId);
        public void AddResourceMailboxEmailAddresses(AddUserMailboxEmailAddressDto mbxDet, long conditionalApiUserId) => AddAddress(mbxDet.MailboxId, mbxDet.EmailAddress);
        public void DeleteResourceMailboxEmailAddresses(DeleteUserMailboxEmailAddressDto mbxDet, long conditionalApiUserId) => RemoveAddresses(mbxDet.MailboxId, new[] { mbxDet.EmailAddress });
        public void SetPrimaryEmailAddresses(SetPrimaryEmailAddressDto mbxDet, long conditionalApiUserId) => SetPrimary(mbxDet.MailboxId, mbxDet.EmailAddress);
        public ExchangeRecipientListDto GetResourceMailboxSendOnBehalfUsers(int mailboxId, long conditionalApiUserId) => Listed(mailboxId, "SendOnBehalf");
        public ExchangeRecipientListDto AddResourceMailboxSendOnBehalfUsers(int mailboxId, ExchangeRecipientListDto mbxDet, long conditionalApiUserId) => Change(mailboxId, "SendOnBehalf", IdsOrAddress(mbxDet), true);
        public Tuple<string, string> RemoveResourceMailboxSendOnBehalfUsers(int mailboxId, ExchangeRecipientListDto mbxDet, long conditionalApiUserId) => ChangeOrFailWithMessage(mailboxId, "SendOnBehalf", mbxDet, false);
        public ExchangeRecipientListDto GetResourceMailboxAcceptedSenders(int mailboxId, long conditionalApiUserId) => Listed(mailboxId, "AcceptedSenders");
        public void AddResourceMailboxAcceptedSenders(int mailboxId, ExchangeRecipientListDto mbxDet, long conditionalApiUserId) => Change(mailboxId, "AcceptedSenders", IdsOrAddress(mbxDet), true);
        public void RemoveResourceMailboxAcceptedSenders(int mailboxId, ExchangeRecipientListDto mbxDet, long conditionalApiUserId) => Change(mailboxId, "AcceptedSenders", IdsOrAddress(mbxDet), false);
        public ExchangeRecipientListDto GetResourceMailboxRejectedSenders(int mailboxId, long conditionalApiUserId) => Listed(mailboxId, "RejectedSenders");
        public void AddResourceMailboxRejectedSenders(int mailboxId, ExchangeRecipientListDto mbxDet, long conditionalApiUserId) => Change(mailboxId, "RejectedSenders", IdsOrAddress(mbxDet), true);
        public void RemoveResourceMailboxRejectedSenders(int mailboxId, ExchangeRecipientListDto mbxDet, long conditionalApiUserId) => Change(mailboxId, "RejectedSenders", IdsOrAddress(mbxDet), false);
        public ExchangeRecipientListDto GetUserFullAccessPermission(int mailboxId, long conditionalApiUserId) => Listed(mailboxId, "FullAccess");
        public string AddUserFullAccessPermission(int mailboxId, ExchangeRecipientListDto mbxDet, long conditionalApiUserId) => ChangeOrFail(mailboxId, "FullAccess", mbxDet, true);
        public ExchangeRecipientListDto RemoveUserFullAccessPermission(int mailboxId, ExchangeRecipientListDto mbxDet, long conditionalApiUserId) => NotFound(ChangeOrFail(mailboxId, "FullAccess", mbxDet, false));
        public string AddUserSendAsPermission(int mailboxId, ExchangeRecipientListDto mbxDet, long conditionalApiUserId) => ChangeOrFail(mailboxId, "SendAs", mbxDet, true);
        public ExchangeRecipientListDto RemoveUserSendAsPermission(int mailboxId, ExchangeRecipientListDto mbxDet, long conditionalApiUserId) => NotFound(ChangeOrFail(mailboxId, "SendAs", mbxDet, false));
        public ExchangeRecipientListDto GetUserSendAsPermission(int mailboxId, long conditionalApiUserId) => Listed(mailboxId, "SendAs");
        public ExchangeMailboxForwardingDto GetUserForwardingAddress(int mailboxId, long conditionalApiUserId) => Setting<ExchangeMailboxForwardingDto>(mailboxId);
        public void UpdateUserForwardingAddress(ExchangeMailboxForwardingDto mbxDet, long conditionalApiUserId) => Put(mbxDet.MailboxId, mbxDet);
        public MailboxStatisticsResult GetResourceMailboxStatistics(int mailboxId, long conditionalApiUserId) => GetUserStatistics(mailboxId);
        public string AddDelegatesForResourceMailbox(int mailboxId, ExchangeRecipientListDto input, long conditionalApiUserId) => ChangeOrFail(mailboxId, "Delegates", input, true);
        public ExchangeRecipientListDto GetDelegatesForResourceMailbox(int mailboxId, long conditionalApiUserId) => Listed(mailboxId, "Delegates");
        public Tuple<string, string> RemoveDelegatesForResourceMailbox(int mailboxId, ExchangeRecipientListDto input, long conditionalApiUserId) => ChangeOrFailWithMessage(mailboxId, "Delegates", input, false);
        public string AddBookInPolicyRequest(int mailboxId, ExchangeRecipientListDto input, long conditionalApiUserId) => ChangeOrFail(mailboxId, "BookInPolicy", input, true);
        public ExchangeRecipientListDto GetBookInPolicyUsers(int mailboxId, long conditionalApiUserId) => Listed(mailboxId, "BookInPolicy");
        public Tuple<string, string> RemoveBookInPolicyRequest(int mailboxId, ExchangeRecipientListDto input, long conditionalApiUserId) => ChangeOrFailWithMessage(mailboxId, "BookInPolicy", input, false);
        public void AddRequestInPolicyRequest(int mailboxId, ExchangeRecipientListDto input, long conditionalApiUserId) => Change(mailboxId, "RequestInPolicy", IdsOrAddress(input), true);
        public ExchangeRecipientListDto GetRequestInPolicyUsers(int mailboxId, long conditionalApiUserId) => Listed(mailboxId, "RequestInPolicy");
        public Tuple<string, string> RemoveRequestInPolicyRequest(int mailboxId, ExchangeRecipientListDto input, long conditionalApiUserId) => ChangeOrFailWithMessage(mailboxId, "RequestInPolicy", input, false);
        public Tuple<string, string> AddResourceMailboxOutPolicyUsers(int mailboxId, ExchangeRecipientListDto input, long conditionalApiUserId) => ChangeOrFailWithMessage(mailboxId, "OutPolicy", input, true);
        public ExchangeRecipientListDto GetResourceMailboxOutPolicyUsers(int mailboxId, long conditionalApiUserId) => Listed(mailboxId, "OutPolicy");
        public Tuple<string, string> RemoveResourceMailboxOutPolicyUsers(int mailboxId, ExchangeRecipientListDto input, long conditionalApiUserId) => ChangeOrFailWithMessage(mailboxId, "OutPolicy", input, false);
        public void UpdateResourceMaiboxPolicySettings(ResourceMailboxPropertiesDto input, long conditionalApiUserId) => Put(input.MailboxId, input);
        public ResourceMailboxPropertiesDto GetOffice365ResourceMaiboxPolicySettings(int mailboxId) => Setting<ResourceMailboxPropertiesDto>(mailboxId);
        public ExchangeRecipientListDto GetAllListsOfResourceMailbox(int mailboxId, long conditionalApiUserId) => Memberships(mailboxId);

        /// <summary>Adds (1) or removes (2) the mailbox to the lists; answers the ids of those that are no lists.</summary>
        public string AddRemoveResourceMailboxToList(int mailboxId, ExchangeRecipientListDto input, long conditionalApiUserId, int arg3)
        {
            var ids = IdsOrAddress(input).ToList();
            var failed = ids.Where(id => Recipients.Find(id)?.Kind != RecipientKinds.DistributionList).ToList();
            ChangeMemberships(mailboxId, ids.Except(failed), arg3 == 1);
            return string.Join(",", failed);
        }

        private static ExchangeRecipientListDto NotFound(string failed) =>
            failed.Length == 0 ? null : new ExchangeRecipientListDto { IdList = failed.Split(',').Select(int.Parse).ToList() };
    }

    public partial class InMemoryBackend : IExchangeDistributionListTransaction, IO365DistributionListTransaction
    {
        private RecipientRecord DistributionList(int id) =>
            Recipient(id) is RecipientRecord r && r.Kind == RecipientKinds.DistributionList ? r : throw new NotFoundException($"Distribution list {id} was not found.");

        public ExchangeDistributionListDto CreateExchangeDistributionList(ExchangeDistributionListDto input, ApiCaller currentUser)
        {
            var list = AddRecipient(RecipientKinds.DistributionList, input.OrganizationId > 0 ? input.OrganizationId : currentUser.OrganizationId, currentUser.Id, input.DisplayName, input.PrimarySmtpAddress);
            return Mapper.Map<ExchangeDistributionListDto>(list);
        }

        public List<ExchangeDistributionListDto> GetAllExchangededDistributionLists(int organizationId, int id, ExchangeDistributionListSearchDto searchDto) =>
            RecipientsOf(RecipientKinds.DistributionList, organizationId).Where(l => searchDto.OwnerId == null || l.OwnerId == searchDto.OwnerId)
                .Select(Mapper.Map<ExchangeDistributionListDto>).ToList();

        public ExchangeRecipientListDto GetExchangeListAdministrators(int distributionlistsId, int id) => Listed(DistributionList(distributionlistsId).Id, "Administrators");
        public ExchangeRecipientListDto AddExchangeListAdministrators(int distributionlistsId, ExchangeDistributionLisAdministratorsDto adminsDto) => Change(DistributionList(distributionlistsId).Id, "Administrators", adminsDto.IdList ?? new List<int>(), true);
        public ExchangeRecipientListDto RemoveExchangeListAdministrators(int distributionlistsId, ExchangeDistributionLisAdministratorsDto adminsDto) => Change(DistributionList(distributionlistsId).Id, "Administrators", adminsDto.IdList ?? new List<int>(), false);
        public ExchangeDistributionListDto GetExchangeDLDetails(int distributionlistId) => Mapper.Map<ExchangeDistributionListDto>(DistributionList(distributionlistId));
        public void DeleteExchangeDistributionList(int distributionlistId) => Recipients.Remove(DistributionList(distributionlistId).Id);
        public ExchangeRecipientListDto GetExchangeDistributionListMembers(int distributionlistsId) => Listed(DistributionList(distributionlistsId).Id, "Members");

        /// <summary>The list's members become those of the input.</summary>
        public ExchangeRecipientListDto UpdateExchangeDistributionListMembers(int distributionlistsId, ExchangeDistributionListMembersDto membersDto)
        {
            DistributionList(distributionlistsId).List("Members").Clear();
            return Change(distributionlistsId, "Members", membersDto.IdList ?? new List<int>(), true);
        }

        public ExchangeRecipientListDto RemoveExchangeListMembers(int distributionlistsId, int recipientId) => Change(DistributionList(distributionlistsId).Id, "Members", new[] { recipientId }, false);
        public ExchangeRecipientListDto GetExchangeDistributionListAcceptedSenders(int distributionlistsId) => Listed(DistributionList(distributionlistsId).Id, "AcceptedSenders");
        public ExchangeRecipientListDto AddExchangeDistributionListAcceptedSenders(int distributionlistsId, int recipientId) => Change(DistributionList(distributionlistsId).Id, "AcceptedSenders", new[] { recipientId }, true);
        public void RemoveExchangeDistributionListAcceptedSenders(int distributionlistsId, int recipientId) => Change(DistributionList(distributionlistsId).Id, "AcceptedSenders", new[] { recipientId }, false);
        public ExchangeRecipientListDto GetExchangeDistributionListRejectedSenders(int distributionlistsId) => Listed(DistributionList(distributionlistsId).Id, "RejectedSenders");
        public ExchangeRecipientListDto AddExchangeDistributionListRejectedSenders(int distributionlistsId, int recipientId) => Change(DistributionList(distributionlistsId).Id, "RejectedSenders", new[] { recipientId }, true);
        public void RemoveExchangeDistributionListRejectedSenders(int distributionlistsId, int recipientId) => Change(DistributionList(distributionlistsId).Id, "RejectedSenders", new[] { recipientId }, false);
        public ExchangeRecipientListDto GetExchangeDistributionListSendOnBehalfUsers(int distributionlistsId) => Listed(DistributionList(distributionlistsId).Id, "SendOnBehalf");
        public ExchangeRecipientListDto AddExchangeDistributionListSendOnBehalfUsers(int distributionlistsId, int recipientId) => Change(DistributionList(distributionlistsId).Id, "SendOnBehalf", new[] { recipientId }, true);
        public void RemoveExchangeDistributionListSendOnBehalfUsers(int distributionlistsId, int recipientId) => Change(DistributionList(distributionlistsId).Id, "SendOnBehalf", new[] { recipientId }, false);
        public List<EmailAddressDto> GetListEmailAddresses(int apiUserId, int distributionlistsId) => Addresses(DistributionList(distributionlistsId).Id);
        public void AddListEmailAddress(int apiUserId, int distributionlistsId, string emailAddress) => AddAddress(DistributionList(distributionlistsId).Id, emailAddress);
        public void DeleteListEmailAddress(int apiUserId, int distributionlistsId, List<string> emailAddresses) => RemoveAddresses(DistributionList(distributionlistsId).Id, emailAddresses ?? new List<string>());
        public void SetListPrimaryEmailAddress(int apiUserId, int distributionlistsId, string emailAddress) => SetPrimary(DistributionList(distributionlistsId).Id, emailAddress);
        public ExchangeDistributionListAdvancePropertiesDto GetListProperties(int apiUserId, int distributionlistsId) => Setting<ExchangeDistributionListAdvancePropertiesDto>(DistributionList(distributionlistsId).Id);
        public ExchangeDistributionListAdvancePropertiesDto UpdateListSettings(int apiUserId, int distributionlistsId, ExchangeDistributionListAdvancePropertiesDto listDet) => Put(DistributionList(distributionlistsId).Id, listDet);

        public List<ExchangeDistributionListDto> GetExchangeListsByAdministrator(int administratorAdId, int ownerId, int organizationId, int id) =>
            RecipientsOf(RecipientKinds.DistributionList, organizationId).Where(l => l.List("Administrators").Contains(administratorAdId) && (ownerId <= 0 || l.OwnerId == ownerId))
                .Select(Mapper.Map<ExchangeDistributionListDto>).ToList();

        public bool IsUserDistributionListMember(int id, int distributionlistsId, int ownerId) => DistributionList(distributionlistsId).List("Members").Contains(ownerId);

        /// <summary>The list's administrators become those of the input.</summary>
        public ExchangeRecipientListDto UpdateExchangeListAdministrators(int distributionlistsId, UpdateExchangeDLAdminDto input)
        {
            DistributionList(distributionlistsId).List("Administrators").Clear();
            return Change(distributionlistsId, "Administrators", input.IdList ?? new List<int>(), true);
        }

        public ExchangeRecipientListDto GetExchangeDistributionListSendAsPermission(int distributionlistsId) => Listed(DistributionList(distributionlistsId).Id, "SendAs");
        public ExchangeRecipientListDto AddExchangeDistributionListSendAsPermission(int distributionlistsId, int recipientId) => Change(DistributionList(distributionlistsId).Id, "SendAs", new[] { recipientId }, true);
        public void RemoveExchangeDistributionListSendAsPermission(int distributionlistsId, int recipientId) => Change(DistributionList(distributionlistsId).Id, "SendAs", new[] { recipientId }, false);
    }

    public partial class InMemoryBackend : IExchangeMailContactTransaction, IOffice365MailContactTransaction
    {
        private ExchangeMailContactDetailsDto ContactDetails(RecipientRecord r) => new ExchangeMailContactDetailsDto
        {
            MailContactId = r.Id,
            DisplayName = r.DisplayName,
            ExternalEmailAddress = Setting<SetRecipientPrimaryEmailAddressDto>(r.Id).EmailAddress ?? r.PrimarySmtpAddress,
            OrganizationId = r.OrganizationId.ToString()
        };

        private RecipientRecord Contact(int id, int organizationId = 0) =>
            InOrganization(id, organizationId) is RecipientRecord r && r.Kind == RecipientKinds.MailContact ? r : throw new NotFoundException($"Mail contact {id} was not found.");

        private RecipientRecord AddContact(ExchangeMailContactDto input, int organizationId, int apiUserId) =>
            AddRecipient(RecipientKinds.MailContact, organizationId, apiUserId, input.DisplayName, input.ExternalEmailAddress);

        public HttpStatusCode AddContact(int organizationId, int apiUserId, ExchangeMailContactDto input)
        {
            input.Id = AddContact(input, organizationId > 0 ? organizationId : input.OrganizationId, apiUserId).Id;
            return HttpStatusCode.Created;
        }

        public List<ExchangeMailContactDetailsDto> GetAllExchangeMailContacts(int organizationId, int apiUserId, ExchangeMailContactSearchDto searchDto) =>
            RecipientsOf(RecipientKinds.MailContact, organizationId > 0 ? organizationId : searchDto?.OrganizationId).Select(ContactDetails).ToList();

        public ExchangeMailContactDetailsDto GetExchangeMailContactDetails(int mailContactId, int organizationId, int apiUserId) => ContactDetails(Contact(mailContactId, organizationId));
        public ExchangeRecipientListDto GetMailContactAcceptedSenders(int mailContactId, int organizationId, int apiUserId, bool isAccountAdmin) => Listed(Contact(mailContactId, organizationId).Id, "AcceptedSenders");

        public HttpStatusCode AddMailContactAcceptedSenders(int mailContactId, List<int> idList, bool isAccountAdmin, int apiUserId, int organizationId)
        {
            Change(Contact(mailContactId, organizationId).Id, "AcceptedSenders", idList ?? new List<int>(), true);
            return HttpStatusCode.Created;
        }

        public string RemoveMailContactAcceptedSenders(int mailContactId, List<int> idList, bool isAccountAdmin, int apiUserId, int organizationId) =>
            Done(Change(Contact(mailContactId, organizationId).Id, "AcceptedSenders", idList ?? new List<int>(), false), "Accepted senders removed.");

        public ExchangeRecipientListDto GetMailContactRejectedSenders(int mailContactId, int organizationId, int apiUserId, bool isAccountAdmin) => Listed(Contact(mailContactId, organizationId).Id, "RejectedSenders");

        public HttpStatusCode AddMailContactRejectedSenders(int mailContactId, List<int> idList, bool isAccountAdmin, int apiUserId, int organizationId)
        {
            Change(Contact(mailContactId, organizationId).Id, "RejectedSenders", idList ?? new List<int>(), true);
            return HttpStatusCode.Created;
        }

        public string RemoveMailContactRejectedSenders(int mailContactId, List<int> idList, bool isAccountAdmin, int apiUserId, int organizationId) =>
            Done(Change(Contact(mailContactId, organizationId).Id, "RejectedSenders", idList ?? new List<int>(), false), "Rejected senders removed.");

        public List<EmailAddressDto> GetMailContactEmailAddresses(int mailContactId, int organizationId, int apiUserId, bool isAccountAdmin) => Addresses(Contact(mailContactId, organizationId).Id);

        public HttpStatusCode AddMailContactEmailAddress(int mailContactId, AddRecipientEmailAddressDto contactDet, int apiUserId, int organizationId, bool isAccountAdmin)
        {
            AddAddress(Contact(mailContactId, organizationId).Id, contactDet.EmailAddress);
            return HttpStatusCode.Created;
        }

        public string RemoveMailContactEmailAddress(int mailContactId, DeleteRecipientEmailAddressDto contactDet, int apiUserId, int organizationId, bool isAccountAdmin) =>
            Done(RemoveAddresses(Contact(mailContactId, organizationId).Id, AddressesOf(contactDet)), "Email addresses removed.");

        public string SetMailContactPrimaryEmailAddress(int mailContactId, SetRecipientPrimaryEmailAddressDto contactDet, int apiUserId, int organizationId, bool isAccountAdmin) =>
            Done(SetPrimary(Contact(mailContactId, organizationId).Id, contactDet.EmailAddress), "Primary email address set.");

        public string SetMailContactExternalEmailAddress(int mailContactId, SetRecipientPrimaryEmailAddressDto contactDet, int apiUserId, int organizationId, bool isAccountAdmin) =>
            Done(Put(Contact(mailContactId, organizationId).Id, contactDet), "External email address set.");

        public ExchangeMailContactGeneralPropertiesDto GetMailContactGeneralSettings(int mailContactId, int organizationId, int apiUserId, bool isAccountAdmin) => Setting<ExchangeMailContactGeneralPropertiesDto>(Contact(mailContactId, organizationId).Id);

        public string UpdateMailContactGeneralSettings(int mailContactId, ExchangeMailContactGeneralPropertiesDto contactDet, int organizationId, int apiUserId, bool isAccountAdmin) =>
            Done(Put(Contact(mailContactId, organizationId).Id, contactDet), "General settings updated.");

        public ExchangeMailContactAdvancedPropertiesDto GetMailContactAdvancedProperties(int mailContactId, int organizationId, int apiUserId, bool isAccountAdmin) => Setting<ExchangeMailContactAdvancedPropertiesDto>(Contact(mailContactId, organizationId).Id);

        public string UpdateMailContactAdvancedSettings(int mailContactId, ExchangeMailContactAdvancedPropertiesDto contactDet, int organizationId, int apiUserId, bool isAccountAdmin) =>
            Done(Put(Contact(mailContactId, organizationId).Id, contactDet), "Advanced settings updated.");

        string IExchangeMailContactTransaction.DeleteMailContact(int mailContactId, int organizationId) => Done(Recipients.Remove(Contact(mailContactId, organizationId).Id), "Mail contact deleted.");

        public string UpdateMailContact(int mailContactId, ExchangeMailContactDto input)
        {
            var contact = Contact(mailContactId);
            contact.DisplayName = input.DisplayName ?? contact.DisplayName;
            return "Mail contact updated.";
        }

        private static string Done(object result, string message) => message;

        private static IEnumerable<string> AddressesOf(DeleteRecipientEmailAddressDto input) =>
            input.EmailAddresses != null && input.EmailAddresses.Count > 0 ? input.EmailAddresses : new List<string> { input.EmailAddress };

        // Office 365's mail contacts: the same recipients, answered as results.

        public ApiResult<ExchangeMailContactDto> AddExchangeMailContact(ExchangeMailContactDto input)
        {
            input.Id = AddContact(input, input.OrganizationId, input.ApiUserId).Id;
            return input;
        }

        public ApiResult<List<ExchangeMailContactDto>> GetExchangeMailContactByFilter(GroupFilterDto filter, ExchangeMailContactSearchDto searchDto) =>
            RecipientsOf(RecipientKinds.MailContact, searchDto?.OrganizationId)
                .Where(r => searchDto?.AccessiblePlaces == null || searchDto.AccessiblePlaces.Count == 0 || searchDto.AccessiblePlaces.Contains(r.OrganizationId))
                .Select(r => new ExchangeMailContactDto { Id = r.Id, DisplayName = r.DisplayName, ExternalEmailAddress = ContactDetails(r).ExternalEmailAddress, OrganizationId = r.OrganizationId, ApiUserId = r.OwnerId })
                .ToList();

        public GenericResponse<ExchangeMailContactDetailsDto> GetExchangeMailContactById(int mailContactId) =>
            Recipients.Find(mailContactId) is RecipientRecord r && r.Kind == RecipientKinds.MailContact
                ? new GenericResponse<ExchangeMailContactDetailsDto> { Status = true, Data = ContactDetails(r) }
                : new GenericResponse<ExchangeMailContactDetailsDto> { Status = false, Message = $"Mail contact {mailContactId} was not found." };

        public ApiResult<ExchangeRecipientListDto> GetMailContactAcceptedSenders(int mailContactId) => Listed(Contact(mailContactId).Id, "AcceptedSenders");
        public ApiResult<bool> UpdateMailContactAcceptedSenders(int mailContactId, ExchangeRecipientListDto contactDet, int conditionalApiUserId) => Done(Change(Contact(mailContactId).Id, "AcceptedSenders", IdsOrAddress(contactDet), true));
        public ApiResult<bool> RemoveMailContactAcceptedSenders(int mailContactId, ExchangeRecipientListDto contactDet, int conditionalApiUserId) => Done(Change(Contact(mailContactId).Id, "AcceptedSenders", IdsOrAddress(contactDet), false));
        public ApiResult<ExchangeRecipientListDto> GetMailContactRejectedSenders(int mailContactId) => Listed(Contact(mailContactId).Id, "RejectedSenders");
        public ApiResult<bool> UpdateMailContactRejectedSenders(int mailContactId, ExchangeRecipientListDto contactDet, int conditionalApiUserId) => Done(Change(Contact(mailContactId).Id, "RejectedSenders", IdsOrAddress(contactDet), true));
        public ApiResult<bool> RemoveMailContactRejectedSenders(int mailContactId, ExchangeRecipientListDto contactDet, int conditionalApiUserId) => Done(Change(Contact(mailContactId).Id, "RejectedSenders", IdsOrAddress(contactDet), false));
        public ApiResult<List<EmailAddressDto>> GetMailContactEmailAddresses(int mailContactId) => Addresses(Contact(mailContactId).Id);
        public ApiResult<bool> AddMailContactEmailAddress(int mailContactId, AddRecipientEmailAddressDto contactDet, int conditionalApiUserId) => Done(AddAddress(Contact(mailContactId).Id, contactDet.EmailAddress));
        public ApiResult<bool> DeleteMailContactEmailAddress(int mailContactId, DeleteRecipientEmailAddressDto contactDet, int conditionalApiUserId) => Done(RemoveAddresses(Contact(mailContactId).Id, AddressesOf(contactDet)));
        public ApiResult<bool> SetMailContactPrimaryEmailAddress(int mailContactId, SetRecipientPrimaryEmailAddressDto contactDet, int conditionalApiUserId) => Done(SetPrimary(Contact(mailContactId).Id, contactDet.EmailAddress));
        public ApiResult<bool> SetMailContactExternalEmailAddress(int mailContactId, SetRecipientPrimaryEmailAddressDto contactDet, int conditionalApiUserId) => Done(Put(Contact(mailContactId).Id, contactDet));
        public ApiResult<ExchangeMailContactGeneralPropertiesDto> GetMailContactGeneralSettings(int mailContactId) => Setting<ExchangeMailContactGeneralPropertiesDto>(Contact(mailContactId).Id);
        public ApiResult<bool> UpdateMailContactGeneralSettings(int mailContactId, ExchangeMailContactGeneralPropertiesDto contactDet, int conditionalApiUserId) => Done(Put(Contact(mailContactId).Id, contactDet));
        public ApiResult<ExchangeMailContactAdvancedPropertiesDto> GetMailContactAdvancedSettings(int mailContactId) => Setting<ExchangeMailContactAdvancedPropertiesDto>(Contact(mailContactId).Id);
        public ApiResult<bool> UpdateMailContactAdvancedSettings(int mailContactId, ExchangeMailContactAdvancedPropertiesDto contactDet, int conditionalApiUserId) => Done(Put(Contact(mailContactId).Id, contactDet));
        public ApiResult<bool> DeleteMailContact(int mailContactId, int conditionalApiUserId) => Done(Recipients.Remove(Contact(mailContactId).Id));

        private static ApiResult<bool> Done(object result) => Result(true);
    }
}

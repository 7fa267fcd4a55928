// Stand-in for the control panel's backend (see InMemoryBackend.cs): Skype for Business servers
// (their registrar pools are those of InMemoryBackend.Servers.cs), SIP domains, users, line URIs,
// federated domains and response group workflows, as the actions hand them in.
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using BRARENEX.Common.Data;
using BRARENEX.Workflow.Apis.Models.Organization;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Models.Skype;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    public partial class InMemoryBackend : ISkypeServerTransaction, ISkypeSipDomainTransaction, ISkypeUserTransaction, ISkypeFederatedDomainTransaction, ILineUriTransaction, ISkypeWorkflowTransaction
    {
        public Table<SipDomainRecord> SipDomains { get; } = new Table<SipDomainRecord>();
        public Table<SkypeUserRecord> SkypeUsers { get; } = new Table<SkypeUserRecord>();
        public Table<LineUriRecord> LineUris { get; } = new Table<LineUriRecord>();
        public Table<SkypeWorkflowRecord> SkypeWorkflows { get; } = new Table<SkypeWorkflowRecord>();
        /// <summary>The domains a Skype server role's users may federate with, by server role.</summary>
        public Dictionary<int, List<SkypeFederatedDomainDto>> SkypeFederatedDomains { get; } = new Dictionary<int, List<SkypeFederatedDomainDto>>();

        /// <summary>The shortest password a Skype user may have.</summary>
        public const int MinimumSkypePasswordLength = 8;

        private IEnumerable<SkypeRegistrarPoolDto> RegistrarPools => Servers.All().SelectMany(s => s.RegistrarPools);

        public SkypeRegistrarPoolDto GetRegistrarPoolDetails(int poolId) => RegistrarPools.FirstOrDefault(p => p.Id == poolId);
        public SkypeRegistrarPoolDto GetRegistrarPoolDetails(string fqdn) => RegistrarPools.FirstOrDefault(p => string.Equals(p.Fqdn, fqdn, StringComparison.OrdinalIgnoreCase));

        /// <summary>The user policies the servers of the role offer (their "SkypeUserPolicy" settings).</summary>
        public List<string> GetSkypeUserPolicies(int serverRoleId) =>
            Servers.All().Where(s => s.Roles.Any(r => r.ServerRoleId == serverRoleId)).SelectMany(s => s.Settings).Where(k => k.Key == "SkypeUserPolicy").Select(k => k.Value).Distinct().ToList();

        public SkypeSipDomainDto GetSkypeSipDomainDetailsById(int arg0) => SipDomains.Find(arg0)?.Domain;
        public SkypeSipDomainDto GetSkypeSipDomainDetailsByName(string skypeSipDomainName) =>
            SipDomains.All().Select(d => d.Domain).FirstOrDefault(d => string.Equals(d.Name, skypeSipDomainName, StringComparison.OrdinalIgnoreCase));

        // Users

        private SkypeUserRecord SkypeUser(int userId) => SkypeUsers.Find(userId);

        private int Change(int userId, Action<SkypeUserRecord> change)
        {
            var user = SkypeUser(userId);
            if (user == null)
                return (int)ResultCode.RecordNotFound;
            change(user);
            return (int)ResultCode.Success;
        }

        public List<SkypeUserDto> GetSkypeUsersByOrg(int organizationId, SkypeUserTypes userType) =>
            SkypeUsers.All().Select(u => u.User).Where(u => u.OrganizationId == organizationId && u.UserType == (int)userType).ToList();

        public SkypeUserDto AddSkypeUser(SkypeUserDto input)
        {
            var domain = input.SkypeSipDomainId != null ? GetSkypeSipDomainDetailsById(input.SkypeSipDomainId.Value) : GetSkypeSipDomainDetailsByName(input.SkypeSipDomainName);
            if (domain == null)
                return Result(input, ResultCode.RecordNotFound, "No such SIP domain.");
            var address = input.SipAddress ?? "";
            if (!address.EndsWith("@" + domain.Name, StringComparison.OrdinalIgnoreCase) || address.IndexOf('@') < 1)
                return Result(input, ResultCode.InvalidArgumentEmail, $"The SIP address must be an address of {domain.Name}.");
            if (SkypeUsers.All().Any(u => string.Equals(u.User.SipAddress, address, StringComparison.OrdinalIgnoreCase)))
                return Result(input, ResultCode.DuplicateRecord, $"{address} exists.");
            input.SkypeSipDomainId = domain.Id;
            input.SkypeSipDomainName = domain.Name;
            input.OrganizationId = domain.OrganizationId;
            input.IsEnabled = true;
            input.Id = SkypeUsers.Add(new SkypeUserRecord { User = input }).Id;
            return Result(input, ResultCode.Success, null);
        }

        private static SkypeUserDto Result(SkypeUserDto user, ResultCode code, string message)
        {
            user.ResultCode = (int)code;
            user.ResultMessage = message;
            return user;
        }

        public SkypeUserListDetailedDto GetSkypeUsers(SkypeUserSearchDto searchDetails)
        {
            var users = SkypeUsers.All().Select(u => u.User)
                .Where(u => Contains(u.SipAddress, searchDetails?.Search)).ToList();
            return Page(users, searchDetails);
        }

        private static SkypeUserListDetailedDto Page(List<SkypeUserDto> users, BRARENEX.Workflow.Apis.Models.SharePoint.PagingDto paging)
        {
            var size = paging?.PageSize > 0 ? paging.PageSize : users.Count;
            var page = users.Skip(Math.Max((paging?.CurrentPage ?? 1) - 1, 0) * size).Take(size).ToList();
            return new SkypeUserListDetailedDto { SkypeUsersList = page, TotalCount = users.Count, ReultCode = (int)ResultCode.Success };
        }

        public SkypeUserDto GetSkypeUserById(int skypeUserId) => SkypeUser(skypeUserId)?.User;
        public int DeleteSkypeUser(int skypeUserId) => SkypeUsers.Remove(skypeUserId) ? (int)ResultCode.Success : (int)ResultCode.RecordNotFound;

        public int EditSkypeUserPassword(int userId, SkypeUserChangePasswordDto passwordDto) =>
            (passwordDto.Password ?? "").Length < MinimumSkypePasswordLength ? (int)ResultCode.InvalidArgumentPasswordLength : Change(userId, u => u.Settings[typeof(SkypeUserChangePasswordDto)] = passwordDto);

        public int UpdateSkypeUserProperties(int userId, SkypeUserGeneralProfileDto userProfileDto) => Change(userId, u => u.Settings[typeof(SkypeUserGeneralProfileDto)] = userProfileDto);
        public SkypeUserGeneralProfileDto GetSkypeUserGeneralProfileDetails(int userId) => SkypeUser(userId)?.Setting<SkypeUserGeneralProfileDto>();
        public SkypeUserAdvancedPropertiesDto GetSkypeUserAdvancedSettingsDetails(int userId) => SkypeUser(userId)?.Setting<SkypeUserAdvancedPropertiesDto>();
        public int UpdateSkypeUserAdvancedSettings(int userId, SkypeUserAdvancedPropertiesDto userPropDto) => Change(userId, u => u.Settings[typeof(SkypeUserAdvancedPropertiesDto)] = userPropDto);
        public int UpdateSkypeUserStatus(int userId, SkypeUserStatusDto userStatusDto) => Change(userId, u => u.User.IsEnabled = userStatusDto.IsEnabled);
        public int UpdateSkypeUserForwardingSettings(int userId, SkypeUserForwardingSettingsDto userForwardingDto) => Change(userId, u => u.Settings[typeof(SkypeUserForwardingSettingsDto)] = userForwardingDto);
        public SkypeUserForwardingSettingsDto GetForwardingSettingsByUserId(int userId) => SkypeUser(userId)?.Setting<SkypeUserForwardingSettingsDto>();
        public int UpdateSkypeUserTelephonySettings(int userId, SkypeUserTelephonySettingsDto userTelephonySettingsDto) => Change(userId, u => u.Settings[typeof(SkypeUserTelephonySettingsDto)] = userTelephonySettingsDto);
        public int UpdateSkypeUserPolicySettings(int userId, SkypeUserPolicySettingsDto userPolicySettingsDto) => Change(userId, u => u.Settings[typeof(SkypeUserPolicySettingsDto)] = userPolicySettingsDto);

        /// <summary>How many of the users can be added: those whose SIP domain exists and whose address is free.</summary>
        public SkypeBulkUsersFeasibilityOutput CheckBulkSkypeUsersFeasibility(SkypeBulkUsersFeasibilityDto input)
        {
            var messages = (input.Users ?? new List<SkypeUserDto>()).Select(u =>
                (u.SkypeSipDomainId != null ? GetSkypeSipDomainDetailsById(u.SkypeSipDomainId.Value) : GetSkypeSipDomainDetailsByName(u.SkypeSipDomainName)) == null ? $"{u.SipAddress}: no such SIP domain."
                : SkypeUsers.All().Any(e => string.Equals(e.User.SipAddress, u.SipAddress, StringComparison.OrdinalIgnoreCase)) ? $"{u.SipAddress} exists."
                : null).ToList();
            return new SkypeBulkUsersFeasibilityOutput
            {
                FeasibleUsersCount = messages.Count(m => m == null),
                Messages = messages.Where(m => m != null).ToList(),
                ServerResourcesOutput = new ServerResourcesOutput { ResultCode = (int)ResultCode.Success }
            };
        }

        /// <summary>Adds the users one by one; the first that fails stops the rest and gives the list its code.</summary>
        public SkypeUserListDetailedDto AddListOfSkypeUsers(SkypeBulkUsersListDto input)
        {
            var added = new List<SkypeUserDto>();
            foreach (var user in input.Users ?? new List<SkypeUserDto>())
            {
                var result = AddSkypeUser(user);
                if (result.ResultCode != (int)ResultCode.Success)
                    return new SkypeUserListDetailedDto { ReultCode = result.ResultCode, ResultMessage = result.ResultMessage };
                added.Add(result);
            }
            return Page(added, input);
        }

        // Federated domains of the Skype server roles

        private List<SkypeFederatedDomainDto> FederatedDomainsOf(int serverRoleId) =>
            SkypeFederatedDomains.TryGetValue(serverRoleId, out var domains) ? domains : SkypeFederatedDomains[serverRoleId] = new List<SkypeFederatedDomainDto>();

        public SkypeFederatedDomainDto Add(int serverRoleId, SkypeFederatedDomainDto input)
        {
            if (FederatedDomainsOf(serverRoleId).Any(d => string.Equals(d.DomainName, input.DomainName, StringComparison.OrdinalIgnoreCase)))
                throw new ConflictException($"{input.DomainName} is federated.");
            FederatedDomainsOf(serverRoleId).Add(input);
            return input;
        }

        public bool Delete(int serverRoleId, string domainName) => FederatedDomainsOf(serverRoleId).RemoveAll(d => string.Equals(d.DomainName, domainName, StringComparison.OrdinalIgnoreCase)) > 0;
        public List<SkypeFederatedDomainDto> GetFederatedDomains(int serverRoleId) => FederatedDomainsOf(serverRoleId).ToList();

        // Line URIs (tel: numbers with an extension)

        public LineUriDto GetLineUriFromUri(string lineUri) => LineUris.All().Select(l => l.LineUri).FirstOrDefault(l => string.Equals(l.LineUri, lineUri, StringComparison.OrdinalIgnoreCase));

        /// <summary>The workflows that show the line URI's number.</summary>
        public List<int> GetDisplayNumberIds(int lineUriId) => SkypeWorkflows.All().Where(w => w.Workflow.DisplayNumber == lineUriId).Select(w => w.Id).ToList();

        /// <summary>The line URIs as they would be stored: Duplicate is 1 for one whose number or extension is taken.</summary>
        public List<CrudHelper> GetLineUriList(LineUriDto[] lineUris) => lineUris.Select(l => new CrudHelper
        {
            Id = l.Id,
            Name = l.LineUri,
            Duplicate = LineUris.All().Any(e => e.LineUri.PhoneNumber == l.PhoneNumber && (e.LineUri.Extension ?? "") == (l.Extension ?? "")) ? 1 : 0
        }).ToList();

        public LineUriDto AddLineUri(LineUriDto input, int apiUserId)
        {
            input.LineUri = input.LineUri ?? "tel:" + input.PhoneNumber + (string.IsNullOrEmpty(input.Extension) ? "" : ";ext=" + input.Extension);
            input.Id = LineUris.Add(new LineUriRecord { OwnerId = apiUserId, LineUri = input }).Id;
            return input;
        }

        public List<LineUriDto> List(int offset, int records, out long totalResults, List<string> searchTerms, Dictionary<string, string> columnFilters, string userIdentity)
        {
            var lineUris = LineUris.All().Select(l => l.LineUri)
                .Where(l => searchTerms == null || searchTerms.All(t => Contains(l.LineUri, t))).ToList();
            totalResults = lineUris.Count;
            return lineUris.Skip(offset).Take(records > 0 ? records : lineUris.Count).ToList();
        }

        public List<LineUriDto> GetModelById(int lineUriId) => LineUris.All().Where(l => l.Id == lineUriId).Select(l => l.LineUri).ToList();
        public int DeleteLineUri(int lineUriId) => LineUris.Remove(lineUriId) ? 1 : 0;

        /// <summary>Gives the line URI to the user after the user's others (its priority is their count).</summary>
        public LineUriDto AssignLineUri2User(int lineUriId, int userId, int apiUserId)
        {
            var lineUri = LineUris.Find(lineUriId)?.LineUri;
            if (lineUri == null)
                return null;
            lineUri.Priority = LineUris.All().Count(l => l.LineUri.UserId == userId && l.Id != lineUriId);
            lineUri.UserId = userId;
            return lineUri;
        }

        public LineUriDto GetLineUriById(int lineUriId) => LineUris.Find(lineUriId)?.LineUri;

        // Response group workflows

        public List<SkypeWorkflowDto> GetAllSkypeWorkflows(SkypeWorkflowSearchDto criteria)
        {
            var workflows = SkypeWorkflows.All().Select(w => w.Workflow)
                .Where(w => (string.IsNullOrEmpty(criteria.WorkflowType) || w.QueueType == criteria.WorkflowType || w.QueueType == criteria.QueueType)
                            && (criteria.DisplayNumbersIds == null || criteria.DisplayNumbersIds.Contains(w.Id))).ToList();
            var size = criteria.RecordsPerPage ?? workflows.Count;
            return workflows.Skip(Math.Max((criteria.PageNumber ?? 1) - 1, 0) * size).Take(size).ToList();
        }

        public List<SkypeWorkflowDto> GetAllQueues() => SkypeWorkflows.All().Select(w => w.Workflow).ToList();

        public SkypeWorkflowDto AddSkypeWorkflow(SkypeWorkflowDto input)
        {
            input.Status = input.Status ?? "Inactive";
            input.Id = SkypeWorkflows.Add(new SkypeWorkflowRecord { Workflow = input }).Id;
            return input;
        }

        public SkypeWorkflowDto GetSkypeWorkflowDetails(int workflowId) => SkypeWorkflows.Find(workflowId)?.Workflow;
        public bool DeleteSkypeWorkflow(int workflowId) => SkypeWorkflows.Remove(workflowId);
        public WorkflowSettingsResult GetWorkflowSettings(int workflowId) => SkypeWorkflows.Find(workflowId)?.Settings;

        private WorkflowSettingsResult ChangeWorkflow(int workflowId, Action<SkypeWorkflowRecord> change)
        {
            var workflow = SkypeWorkflows.Find(workflowId);
            if (workflow == null)
                return null;
            change(workflow);
            return workflow.Settings;
        }

        private static bool Enabled(string status) => string.Equals(status, "Enabled", StringComparison.OrdinalIgnoreCase) || string.Equals(status, "Active", StringComparison.OrdinalIgnoreCase);

        public WorkflowSettingsResult UpdateWorkflowActivationStatus(int workflowId, string status) => ChangeWorkflow(workflowId, w => w.Workflow.Status = status);
        public WorkflowSettingsResult UpdateWorkflowFederationStatus(int workflowId, string status) => ChangeWorkflow(workflowId, w => w.Settings.IsFederationAllowed = Enabled(status));
        public WorkflowSettingsResult UpdateWorkflowAnonymityStatus(int workflowId, string status) => ChangeWorkflow(workflowId, w => w.Settings.IsAnonymousJoinAllowed = Enabled(status));
        public WorkflowSettingsResult UpdateSkypeWorkflowGeneralSettings(int workflowId, SkypeWorkflowGeneralSettingsDto skypeWorkflowSettingsDto) => ChangeWorkflow(workflowId, w => Mapper.DynamicMap(skypeWorkflowSettingsDto, w.Settings));
        public WorkflowSettingsResult UpdateWorkflowIvrSettings(int workflowId, SkypeWorkflowIvrSettingsDto skypeWorkflowIvrDto) => ChangeWorkflow(workflowId, w => Mapper.DynamicMap(skypeWorkflowIvrDto, w.Settings));
    }

    public class SipDomainRecord : IRecord
    {
        public int Id { get => Domain.Id; set => Domain.Id = value; }
        public SkypeSipDomainDto Domain { get; set; } = new SkypeSipDomainDto();
    }

    /// <summary>
    /// A Skype user and its settings, by type.
    /// </summary>
    public class SkypeUserRecord : IRecord
    {
        public int Id { get => User.Id; set => User.Id = value; }
        public SkypeUserDto User { get; set; } = new SkypeUserDto();
        public Dictionary<System.Type, object> Settings { get; } = new Dictionary<System.Type, object>();

        public T Setting<T>() where T : class, new() => Settings.TryGetValue(typeof(T), out var value) ? (T)value : new T();
    }

    public class LineUriRecord : IRecord
    {
        public int Id { get => LineUri.Id; set => LineUri.Id = value; }
        public int OwnerId { get; set; }
        public LineUriDto LineUri { get; set; } = new LineUriDto();
    }

    public class SkypeWorkflowRecord : IRecord
    {
        public int Id { get => Workflow.Id; set => Workflow.Id = value; }
        public SkypeWorkflowDto Workflow { get; set; } = new SkypeWorkflowDto();
        public WorkflowSettingsResult Settings { get; } = new WorkflowSettingsResult { IvrLanguages = "" };
    }
}

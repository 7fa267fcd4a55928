// Stand-in for the control panel's backend (see InMemoryBackend.cs): the Exchange servers of the
// panel (servers of InMemoryBackend.Servers.cs reached by host name) and what each Exchange server
// role holds: mailbox databases, public folder mailboxes, ActiveSync policies, Outlook Anywhere.
using System;
using System.Collections.Generic;
using System.Linq;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Models.Organization;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Models.Servers;
using BRARENEX.Workflow.Apis.Results;
using BRARENEX.Workflow.Apis.Services.ExceptionService.Exceptions;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    /// <summary>
    /// What an Exchange server role (by its id) holds.
    /// </summary>
    public class ExchangeRoleRecord
    {
        public List<ExgAddMailboxDatabaseDto> MailboxDatabases { get; } = new List<ExgAddMailboxDatabaseDto>();
        public List<ExchangePfMailboxDto> PfMailboxes { get; } = new List<ExchangePfMailboxDto>();
        public List<ActiveSyncPolicyDto> ActiveSyncPolicies { get; } = new List<ActiveSyncPolicyDto>();
        public List<OutlookAnywhrDto> OutlookAnywhere { get; } = new List<OutlookAnywhrDto>();
    }

    public partial class InMemoryBackend : IExgConfTransaction, IExchangeServerTransaction
    {
        public Dictionary<int, ExchangeRoleRecord> ExchangeRoles { get; } = new Dictionary<int, ExchangeRoleRecord>();

        private ExchangeRoleRecord ExchangeRole(int serverRoleId) =>
            ExchangeRoles.TryGetValue(serverRoleId, out var role) ? role : ExchangeRoles[serverRoleId] = new ExchangeRoleRecord();

        private static bool Named(string name, string other) => string.Equals(name, other, StringComparison.OrdinalIgnoreCase);

        private static T Found<T>(T item, string what) where T : class => item ?? throw new NotFoundException(what + " was not found.");

        public AllExchangeMailboxDatabasesResult GetAllExchangeMailboxDatabases(ExgMailboxDatabaseSearchDto searchDto, int serverRoleId, int id)
        {
            var databases = ExchangeRole(serverRoleId).MailboxDatabases.Where(d => searchDto.HasAccess || d.DbUserId == searchDto.DbUserId).ToList();
            var size = searchDto.RecordsPerPage > 0 ? searchDto.RecordsPerPage : databases.Count;
            var page = databases.Skip(Math.Max(searchDto.CurntPage - 1, 0) * size).Take(size).ToList();
            return new AllExchangeMailboxDatabasesResult { MailboxDbs = page, TotalCount = databases.Count };
        }

        /// <summary>Assigns the named databases (of any role) to the user; answers how many were.</summary>
        public int UpdateExchangeMailboxDatabaseDetail(int userId, AssignExgMailboxDatabasesDto input)
        {
            var databases = ExchangeRoles.Values.SelectMany(r => r.MailboxDatabases).Where(d => input.MailboxDatabaseNames?.Any(n => Named(n, d.MailboxDatabaseName)) == true).ToList();
            databases.ForEach(d => d.DbUserId = userId);
            return databases.Count;
        }

        public bool ExecuteCmdExgAddMailboxDatabase(int serverRoleId, ExgAddMailboxDatabaseDto mailboxDto)
        {
            var databases = ExchangeRole(serverRoleId).MailboxDatabases;
            if (string.IsNullOrEmpty(mailboxDto.MailboxDatabaseName) || databases.Any(d => Named(d.MailboxDatabaseName, mailboxDto.MailboxDatabaseName)))
                return false;
            databases.Add(mailboxDto);
            return true;
        }

        public bool ExecCmdUpdateMailboxDatabase(int serverRoleId, ExgUpdateMailboxDatabaseDto pfMailboxDto)
        {
            var database = ExchangeRole(serverRoleId).MailboxDatabases.FirstOrDefault(d => Named(d.MailboxDatabaseName, pfMailboxDto.MailboxDatabaseName));
            if (database == null || string.IsNullOrEmpty(pfMailboxDto.NewMailboxDatabaseName))
                return false;
            database.MailboxDatabaseName = pfMailboxDto.NewMailboxDatabaseName;
            return true;
        }

        public bool ExecCmdDeleteMailboxDatabase(int serverRoleId, string mailboxDatabaseName) =>
            ExchangeRole(serverRoleId).MailboxDatabases.RemoveAll(d => Named(d.MailboxDatabaseName, mailboxDatabaseName)) > 0;

        public List<ExchangePfMailboxDto> GetExgPfMailBoxes(int serverRoleId, int id) =>
            (serverRoleId == 0 ? ExchangeRoles.Values.SelectMany(r => r.PfMailboxes) : ExchangeRole(serverRoleId).PfMailboxes).Where(m => id == 0 || m.UserId == id).ToList();

        public bool ExecCmdAddPfMailbox(int serverRoleId, ExchangePfMailboxDto pfMailboxDto)
        {
            var mailboxes = ExchangeRole(serverRoleId).PfMailboxes;
            if (string.IsNullOrEmpty(pfMailboxDto.PfMailboxName) || mailboxes.Any(m => Named(m.PfMailboxName, pfMailboxDto.PfMailboxName)))
                return false;
            mailboxes.Add(pfMailboxDto);
            return true;
        }

        public void ExecCmdForPermissionOnFolder(int serverRoleId, string pfMailboxName, string pfParentFolder, PermissionLevelType editor) =>
            Found(ExchangeRole(serverRoleId).PfMailboxes.FirstOrDefault(m => Named(m.PfMailboxName, pfMailboxName)), "Public folder mailbox " + pfMailboxName).PermissionLevel = editor.ToString();

        public void DeletePfMailbox(int serverRoleId, string pfMailboxName) => ExecCmdDeletePfMailbox(serverRoleId, pfMailboxName);

        public bool ExecCmdUpdatePfMailbox(int serverRoleId, UpdateExchangePfMailboxDto pfMailboxDto)
        {
            var mailbox = ExchangeRole(serverRoleId).PfMailboxes.FirstOrDefault(m => Named(m.PfMailboxName, pfMailboxDto.PfMailboxName));
            if (mailbox == null)
                return false;
            mailbox.PfParentFolder = pfMailboxDto.PfParentFolder;
            return true;
        }

        public bool ExecCmdDeletePfMailbox(int serverRoleId, string pfMailboxName) => ExchangeRole(serverRoleId).PfMailboxes.RemoveAll(m => Named(m.PfMailboxName, pfMailboxName)) > 0;

        public bool ExecCmdAssignPfMailbox(int serverRoleId, AssignExchangePfMailboxDto pfMailboxDto)
        {
            var mailboxes = ExchangeRole(serverRoleId).PfMailboxes.Where(m => pfMailboxDto.PfMailboxNames?.Any(n => Named(n, m.PfMailboxName)) == true).ToList();
            mailboxes.ForEach(m => m.UserId = pfMailboxDto.UserId);
            return mailboxes.Count > 0;
        }

        public List<ActiveSyncPolicyDto> GetActiveSyncPolicies(int serverRoleId) => ExchangeRole(serverRoleId).ActiveSyncPolicies.ToList();

        public bool ExecCmdAddActiveSyncPolicy(int serverRoleId, ActiveSyncPolicyDto policyDto)
        {
            var policies = ExchangeRole(serverRoleId).ActiveSyncPolicies;
            if (string.IsNullOrEmpty(policyDto.Name) || policies.Any(p => Named(p.Name, policyDto.Name)))
                return false;
            policies.Add(policyDto);
            if (policyDto.IsDefault)
                ExecCmdDefaultActiveSyncPolicy(serverRoleId, policyDto.Name);
            return true;
        }

        public bool ExecCmdUpdateActiveSyncPolicy(int serverRoleId, ActiveSyncPolicyDto policyDto)
        {
            var policies = ExchangeRole(serverRoleId).ActiveSyncPolicies;
            var index = policies.FindIndex(p => Named(p.Name, policyDto.Name));
            if (index < 0)
                return false;
            policyDto.IsDefault = policies[index].IsDefault;
            policies[index] = policyDto;
            return true;
        }

        /// <summary>Makes the named policy the role's default (the only one).</summary>
        public bool ExecCmdDefaultActiveSyncPolicy(int serverRoleId, string name)
        {
            var policies = ExchangeRole(serverRoleId).ActiveSyncPolicies;
            if (!policies.Any(p => Named(p.Name, name)))
                return false;
            policies.ForEach(p => p.IsDefault = Named(p.Name, name));
            return true;
        }

        public bool ExecCmdDeleteActiveSyncPolicy(int serverRoleId, string policyName) => ExchangeRole(serverRoleId).ActiveSyncPolicies.RemoveAll(p => Named(p.Name, policyName)) > 0;

        public ActiveSyncPolicyDetailResult GetActiveSyncPolicyDetail(int serverRoleId, string policyName) =>
            new ActiveSyncPolicyDetailResult { PolicyDetail = ExchangeRole(serverRoleId).ActiveSyncPolicies.FirstOrDefault(p => Named(p.Name, policyName)) };

        public ExgOutlookAnywhereServersResult GetExgOutlookAnywhereServers(int serverRoleId, string casServer) => new ExgOutlookAnywhereServersResult
        {
            OutlookAnywhereSettingsList = ExchangeRole(serverRoleId).OutlookAnywhere.Where(o => string.IsNullOrEmpty(casServer) || Named(o.CasServer, casServer)).ToList()
        };

        /// <summary>Sets Outlook Anywhere on a client access server of the role (the server must be a server of the panel).</summary>
        public bool ExecCmdConfigureOutlookAnywhere(int serverRoleId, OutlookAnywhrDto outlookAnywhr)
        {
            if (!Servers.All().Any(s => Named(s.HostName, outlookAnywhr.CasServer) || Named(s.SystemName, outlookAnywhr.CasServer)))
                return false;
            var settings = ExchangeRole(serverRoleId).OutlookAnywhere;
            settings.RemoveAll(o => Named(o.CasServer, outlookAnywhr.CasServer));
            settings.Add(outlookAnywhr);
            return true;
        }

        /// <summary>The organization's directory and resource sync, as its record (InMemoryBackend.Access.cs) holds it.</summary>
        public OrganizationSyncDetailDto GetOrganizationSyncDetails(int organizationId) => Organizations.Find(organizationId) is OrganizationRecord o ? AutoMapper.Mapper.Map<OrganizationSyncDetailDto>(o) : null;

        // The Exchange servers: servers of the panel reached by their host name.

        private ServerRecord ExchangeServer(ExchangeSettings settings) =>
            Servers.All().FirstOrDefault(s => Named(s.HostName, settings?.HostName))
            ?? throw new ExchangeServerException($"The Exchange server {settings?.HostName} cannot be reached.");

        public void CheckConnection(ExchangeSettings server) => ExchangeServer(server);

        public List<VmDomainController> GetDomainControllers(ExchangeSettings settings) =>
            ExchangeServer(settings).Settings.Where(k => k.Key == "DomainController").Select(k => new VmDomainController { Name = k.Value }).ToList();

        public List<VmExchangeServer> GetExchangeServers(ExchangeSettings settings) =>
            new List<VmExchangeServer> { new VmExchangeServer { Name = ExchangeServer(settings).SystemName, HostName = ExchangeServer(settings).HostName } };

        public List<ServerStoreBasDto> GetExchangeServers(int serverRoleId) =>
            Servers.All().Where(s => s.Roles.Any(r => r.ServerRoleId == serverRoleId)).Select(s => new ServerStoreBasDto { Id = s.Id, Name = s.SystemName }).ToList();

        public List<VmPublicFolderMailbox> GetExchangePublicFolderMailboxes(ExchangeSettings server) =>
            ExchangeServer(server).Roles.SelectMany(r => ExchangeRole(r.ServerRoleId).PfMailboxes).Select(m => new VmPublicFolderMailbox { Name = m.PfMailboxName }).ToList();
    }
}

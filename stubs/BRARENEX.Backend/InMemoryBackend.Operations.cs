// Stand-in for the control panel's backend (see InMemoryBackend.cs): the Active Directory domains
// the panel reaches (a plain directory: each domain's controllers, credential and organizational
// units, as handed in) and the domains it trusts; server backups (RBX) and restores.
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using BRARENEX.Workflow.Amazon.Configs;
using BRARENEX.Workflow.Apis.Models.ActiveDirectory;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Models.Organization;
using BRARENEX.Workflow.Apis.Models.Rbx;
using BRARENEX.Workflow.Apis.Models.Servers;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    /// <summary>An Active Directory domain: its controllers, the credential they accept and its units.</summary>
    public class DirectoryDomainRecord : IRecord
    {
        public int Id { get; set; }
        public string DomainName { get; set; }
        public List<string> DomainControllers { get; set; } = new List<string>();
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>The distinguished names of the domain's organizational units.</summary>
        public List<string> OrganizationalUnits { get; set; } = new List<string>();
    }

    public class ActiveDirectoryTrustRecord : ActiveDirectoryDto, IRecord
    {
        public List<int> OrganizationIds { get; set; } = new List<int>();
    }

    public class RbxSettingsRecord : RbxSettings, IRecord
    {
        public int Id { get; set; }
    }

    /// <summary>A backup of a server: what it held when it was taken.</summary>
    public class RbxBackupRecord : RbxAnalysis, IRecord
    {
        public int Id { get; set; }
        public List<KeyValue> Settings { get; set; } = new List<KeyValue>();
    }

    public partial class InMemoryBackend : IActiveDirectoryTransaction, IRbxTransaction, IRbxRestoreTransaction, IRbxBackupTransaction
    {
        public Table<DirectoryDomainRecord> DirectoryDomains { get; } = new Table<DirectoryDomainRecord>();
        public Table<ActiveDirectoryTrustRecord> ActiveDirectoryTrusts { get; } = new Table<ActiveDirectoryTrustRecord>();
        public Table<RbxSettingsRecord> RbxSettings { get; } = new Table<RbxSettingsRecord>();
        public Table<RbxBackupRecord> RbxBackups { get; } = new Table<RbxBackupRecord>();
        public List<string> RestoreLog { get; } = new List<string>();

        #region IActiveDirectoryTransaction

        private DirectoryDomainRecord DomainOf(string hostOrDomain, string userName, string password) =>
            DirectoryDomains.All().FirstOrDefault(d => (d.DomainControllers.Contains(hostOrDomain, StringComparer.OrdinalIgnoreCase) || string.Equals(d.DomainName, hostOrDomain, StringComparison.OrdinalIgnoreCase))
                                                    && string.Equals(d.UserName, userName, StringComparison.OrdinalIgnoreCase) && d.Password == password);

        private static OrganizationalUnitDto Unit(string distinguishedName) =>
            new OrganizationalUnitDto { DistinguishedName = distinguishedName, Name = distinguishedName.Split(',')[0].Split('=').Last() };

        public bool CheckConnectivity(ExchangeSettingsDto settings) => DomainOf(settings?.HostName, settings?.UserName, settings?.Password) != null;

        public List<OrganizationalUnitDto> GetAllOrganizationalUnits(ExchangeSettingsDto settings) =>
            (DomainOf(settings?.HostName, settings?.UserName, settings?.Password) ?? throw new BadRequestException($"The domain controller {settings?.HostName} refuses these credentials."))
                .OrganizationalUnits.Select(Unit).ToList();

        public List<OrganizationalUnitDto> GetChildOrganizationalUnits(int organizationId, OrganizationalUnitDto organizationalUnit)
        {
            var trust = ActiveDirectoryTrusts.All().FirstOrDefault(t => t.OrganizationIds.Contains(organizationId))
                ?? throw new NotFoundException($"Organization {organizationId} is linked to no trusted domain.");
            var parent = organizationalUnit.DistinguishedName;
            var domain = DomainOf(trust.HostName, trust.UserName, trust.Password) ?? throw new BadRequestException($"The trusted domain {trust.DomainName} can't be reached.");
            return domain.OrganizationalUnits.Where(dn => string.IsNullOrEmpty(parent)
                    ? !dn.Substring(dn.IndexOf(',') + 1).StartsWith("OU=", StringComparison.OrdinalIgnoreCase)
                    : dn.EndsWith("," + parent, StringComparison.OrdinalIgnoreCase) && dn.Length > parent.Length && dn.Substring(0, dn.Length - parent.Length - 1).IndexOf(',') < 0)
                .Select(Unit).ToList();
        }

        public List<string> GetDomainControllers(ActiveDirectorySettingsDto settings) =>
            (DomainOf(settings?.DomainName, settings?.UserName, settings?.Password) ?? throw new BadRequestException($"The domain {settings?.DomainName} refuses these credentials."))
                .DomainControllers;

        private void CheckTrust(ActiveDirectoryDto input)
        {
            if (DomainOf(input.HostName, input.UserName, input.Password)?.DomainName is string domain && string.Equals(domain, input.DomainName, StringComparison.OrdinalIgnoreCase))
                return;
            throw new BadRequestException($"The domain {input.DomainName} can't be reached through {input.HostName} with these credentials.");
        }

        public ActiveDirectoryDto AddTrust(ActiveDirectoryDto input)
        {
            CheckTrust(input);
            var trust = Mapper.Map<ActiveDirectoryTrustRecord>(input);
            trust.Id = 0;
            return ActiveDirectoryTrusts.Add(trust);
        }

        public ActiveDirectoryDto UpdateTrust(ActiveDirectoryDto input)
        {
            var trust = ActiveDirectoryTrusts.Find(input.Id);
            if (trust == null)
                return null;
            CheckTrust(input);
            return Mapper.Map(input, trust);
        }

        public List<ActiveDirectoryDto> GetAllTrusts(ActiveDirectorySearchDto searchDto) =>
            ActiveDirectoryTrusts.All().Where(t => Contains(t.DisplayName, searchDto.DisplayName))
                .Cast<ActiveDirectoryDto>().ToList();

        public ActiveDirectoryDto GetTrust(int activeDirectoryTrustId) => ActiveDirectoryTrusts.Find(activeDirectoryTrustId);

        public bool DeleteTrust(int activeDirectoryTrustId) => ActiveDirectoryTrusts.Remove(activeDirectoryTrustId);

        public List<int> GetTrustOrganizations(int activeDirectoryTrustId) => ActiveDirectoryTrusts.Find(activeDirectoryTrustId)?.OrganizationIds;

        public List<int> AddRemoveTrustOrganizations(int activeDirectoryTrustId, ActiveDirectoryTrustOrganizationListDto input)
        {
            var trust = ActiveDirectoryTrusts.Find(activeDirectoryTrustId) ?? throw new NotFoundException($"No trusted domain {activeDirectoryTrustId}.");
            foreach (var organization in input.Organizations)
            {
                foreach (var other in ActiveDirectoryTrusts.All())
                    other.OrganizationIds.Remove(organization.OrganizationId);
                if (organization.IsAssociated)
                    trust.OrganizationIds.Add(organization.OrganizationId);
            }
            return trust.OrganizationIds;
        }

        #endregion

        #region IRbxTransaction, IRbxRestoreTransaction, IRbxBackupTransaction

        private RbxSettingsRecord RbxSettingsOf(int serverId) => RbxSettings.All().FirstOrDefault(s => s.ServerId == serverId);

        public RbxSettings GetRbxSettings(int serverId) => RbxSettingsOf(serverId);

        public int UpdateRbxSettings(RbxSettings rbxSettings)
        {
            if (Servers.Find(rbxSettings.ServerId) == null)
                return 0;
            Mapper.Map(rbxSettings, RbxSettingsOf(rbxSettings.ServerId) ?? RbxSettings.Add(new RbxSettingsRecord()));
            return 1;
        }

        public int DeleteRbxSettings(int serverId) => RbxSettingsOf(serverId) is RbxSettingsRecord s && RbxSettings.Remove(s.Id) ? 1 : 0;

        public bool BackupServer(int serverId)
        {
            var settings = RbxSettingsOf(serverId);
            var server = Servers.Find(serverId);
            if (settings == null || server == null)
                return false;
            RbxBackups.Add(new RbxBackupRecord
            {
                ServerId = serverId,
                BackupPath = settings.ReportFolderPath + (WorkFlowConfig.USE_RBX_BACKUP_SCHEDULER ? "" : "/RBXDatabaseBackup"),
                BackupFound = true,
                BackedUpOn = DateTime.UtcNow,
                SiteIds = server.SiteIds.ToList(),
                ConfigKeys = server.Settings.Select(k => k.Key).ToList(),
                Settings = server.Settings.Select(k => new KeyValue { Key = k.Key, Value = k.Value }).ToList()
            });
            return true;
        }

        private RbxBackupRecord Backup(int serverId, string path) =>
            RbxBackups.All().Where(b => b.ServerId == serverId && string.Equals(b.BackupPath, path, StringComparison.OrdinalIgnoreCase)).OrderBy(b => b.BackedUpOn).LastOrDefault();

        public RbxAnalysis GetBackupReport(int serverId, int arg1, string dbPath, string configPath, string arg4) => GetBackupReport(serverId, dbPath, arg4);

        public RbxAnalysis GetBackupReport(int serverId, string dbPath, string arg2) =>
            Backup(serverId, arg2) ?? new RbxAnalysis { ServerId = serverId, BackupPath = arg2, BackupFound = false };

        public RbxRestoreLoggingDetail GetLoggingDetail(int serverId, string searchString) => new RbxRestoreLoggingDetail
        {
            ServerId = serverId,
            Lines = RestoreLog.Where(l => l.StartsWith($"server {serverId}:") && Contains(l, searchString)).ToList()
        };

        public void RestoreServer(int serverId, int roleId, int tenantId, string backupPath, IDictionary<string, dynamic> values)
        {
            var server = Servers.Find(serverId);
            var backup = Backup(serverId, backupPath);
            lock (RestoreLog)
            {
                if (server == null || backup == null)
                {
                    RestoreLog.Add($"server {serverId}: no backup at {backupPath}, nothing restored");
                    return;
                }
                server.SiteIds = backup.SiteIds.ToList();
                server.Settings = backup.Settings.Select(k => new KeyValue { Key = k.Key, Value = k.Value }).ToList();
                RestoreLog.Add($"server {serverId}: restored {backup.SiteIds.Count} sites and {backup.Settings.Count} settings from {backupPath} (taken {backup.BackedUpOn:u}) for user {values?["ApiUserId"]}");
            }
        }

        #endregion
    }
}

// Stand-in for the control panel's backend (see InMemoryBackend.cs): the jobs the panel's scheduler
// runs through the services actions, over what the other parts keep.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using BRARENEX.Common.Provisioning.Dtos.Commands;
using BRARENEX.Workflow.Apis.Models.ServerInfo;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    public partial class InMemoryBackend : IUserServicesTransaction, IDiskBandwidthServicesTransaction, IEmailServicesTransaction, IHostMessagesServicesTransaction,
        IExchangeServicesTransaction, IOffice365ServicesTransaction, ISkypeServicesTransaction, IVirtualizationServicesTransaction, IErrorLogTransaction
    {
        /// <summary>When each owner's logs were last rotated, and each website's statistics last updated.</summary>
        public ConcurrentDictionary<int, DateTime> LogsRotatedOn { get; } = new ConcurrentDictionary<int, DateTime>();
        public ConcurrentDictionary<int, DateTime> WebStatsUpdatedOn { get; } = new ConcurrentDictionary<int, DateTime>();

        public int DisableUsers()
        {
            var defaulters = Users.All().Where(u => u.IsDefaulter && u.Status == "Active").ToList();
            defaulters.ForEach(u => u.Status = "Disabled");
            return defaulters.Count;
        }

        public int AdvancedDelete()
        {
            var deleted = Users.All().Where(u => u.Status == "PendingDelete").ToList();
            foreach (var user in deleted)
            {
                BillingProfiles.All().Where(p => p.UserId == user.Id).ToList().ForEach(p => BillingProfiles.Remove(p.Id));
                Users.Remove(user.Id);
            }
            return deleted.Count;
        }

        private List<UserUsage> UsageThisMonth(string kind)
        {
            var month = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, 1);
            return UsersUsage(kind, month, month.AddMonths(1).AddTicks(-1), 0);
        }

        public object CalculateUsage(string kind) => UsageThisMonth(kind);

        public int CalculateOverUsage(string kind) =>
            UsageThisMonth(kind).Where(u => u.OverUsage).Count(u => Send(u.UserId, Users.Find(u.UserId)?.Email, kind + "OverUsage", $"{u.UsedMb} MB used of {u.LimitMb} MB."));

        public int SendQueuedEmails()
        {
            if (MailDelivery == null)
                return 0;
            var queued = Emails.All().Where(e => e.Status == "Queued").ToList();
            queued.ForEach(e => (e.Status, e.SentOn) = ("Sent", DateTime.UtcNow));
            return queued.Count;
        }

        public int RunBillingOperations()
        {
            var overdue = new HashSet<int>(Invoices.All().Where(i => i.Status == "Overdue").Select(i => i.UserId));
            Users.All().ForEach(u => u.IsDefaulter = overdue.Contains(u.Id));
            return overdue.Count(id => Users.Find(id) != null);
        }

        public int SendHostMessages()
        {
            var hostMessages = Messages.All().Where(m => m.Flag == "h" && m.ReceiverId == 0).ToList();
            var users = Users.All().Where(u => u.Status == "Active").ToList();
            foreach (var message in hostMessages)
            {
                users.Where(u => u.Id != message.SenderId).ToList().ForEach(u => Messages.Add(new MessageRecord { SenderId = message.SenderId, ReceiverId = u.Id, Summary = message.Summary, Message = message.Message, Flag = "u", Status = "Open" }));
                Messages.Remove(message.Id);
            }
            return hostMessages.Count * users.Count;
        }

        private List<int> SyncResources(string service, Func<OrganizationRecord, bool> uses, int organizationId, bool logging)
        {
            var organizations = Organizations.All().Where(o => uses(o) && (organizationId == 0 || o.Id == organizationId)).ToList();
            foreach (var organization in organizations)
            {
                organization.ResourcesSynced = true;
                if (logging)
                    ServerLog.Add($"{DateTime.UtcNow:o} {service} resources of organization {organization.Id} synced");
            }
            return organizations.Select(o => o.Id).ToList();
        }

        public List<int> SyncExchangeResources(int organizationId, bool logging) => SyncResources("Exchange", o => o.IsExchangeProvisioned, organizationId, logging);

        public List<int> SyncOffice365Resources(int organizationId, bool logging) => SyncResources("Office 365", o => !string.IsNullOrEmpty(o.TenantId), organizationId, logging);

        public List<int> SyncSkypeResources(int organizationId, bool logging) => SyncResources("Skype", o => o.SfbLoad, organizationId, logging);

        public Dictionary<int, string> StartQueuedVmOperations(int provisioningServerId) =>
            QueuedOperations.All().Where(o => o.Status == "Queued" && Enum.IsDefined(typeof(QueuedOperationType), o.Type ?? "") && (provisioningServerId == 0 || o.ServerId == provisioningServerId))
                .ToDictionary(o => o.Id, o =>
                {
                    StartQueuedOperation(o.Id, "services/creatvm");
                    return o.Status;
                });

        public List<int> RunQueuedExchangeOperations()
        {
            var operations = QueuedOperations.All().Where(o => o.Status == "Queued" && o.Type == "Organization").ToList();
            foreach (var operation in operations)
            {
                operation.Status = "Completed";
                operation.History.Add($"{DateTime.UtcNow:o} run by the Exchange sync");
            }
            return operations.Select(o => o.Id).ToList();
        }

        public List<int> SyncMailboxes()
        {
            var owners = MailDomains.All().GroupBy(d => d.OwnerId).ToList();
            foreach (var owner in owners)
            {
                var allocated = Quotas.All().Where(q => q.UserId == owner.Key && q.ResourceName == "Mailboxes").OrderBy(q => q.Date).LastOrDefault()?.Allocated ?? 0;
                Quotas.All().Where(q => q.UserId == owner.Key && q.ResourceName == "Mailboxes" && q.Date == DateTime.UtcNow.Date).ToList().ForEach(q => Quotas.Remove(q.Id));
                Quotas.Add(new QuotaRecord { UserId = owner.Key, ResourceName = "Mailboxes", Allocated = allocated, Used = owner.Sum(d => d.MailBoxes.Count) });
            }
            return owners.Select(o => o.Key).ToList();
        }

        public List<ServerInfoDto> RefreshServerInfo()
        {
            Servers.All().ForEach(s => s.RefreshedOn = DateTime.UtcNow);
            return Servers.All().Select(Mapper.Map<ServerInfoDto>).ToList();
        }

        public List<int> RotateLogs()
        {
            var due = LogRotations.All().Where(r => !LogsRotatedOn.TryGetValue(r.Id, out var last)
                || DateTime.UtcNow - last >= TimeSpan.FromDays(r.Frequency == "daily" ? 1 : r.Frequency == "weekly" ? 7 : 30)).ToList();
            due.ForEach(r => LogsRotatedOn[r.Id] = DateTime.UtcNow);
            return due.Select(r => r.Id).ToList();
        }

        public List<int> UpdateWebStats()
        {
            var websites = Websites.All().Where(w => w.StatsEnabled).Select(w => w.Id).ToList();
            websites.ForEach(id => WebStatsUpdatedOn[id] = DateTime.UtcNow);
            return websites;
        }
    }
}

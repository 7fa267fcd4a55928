// Stand-in for the control panel's backend (see InMemoryBackend.cs): the product triggers that tie
// providers to groups of servers, the customers' placement settings, and the columns the site's
// load balancer writes back.
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using BRARENEX.DAL.Entities;
using BRARENEX.Workflow.Apis.Models.Servers;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using BRARENEX.Workflow.Apis.Utils.DataTypes;

namespace BRARENEX.Backend
{
    /// <summary>
    /// A provider's product trigger and the group of servers (service providers) it provisions on.
    /// </summary>
    public class ServiceProvidersTriggerRecord : IRecord
    {
        public int Id { get; set; }
        public string ProviderName { get; set; }
        public int ServiceProvidersId { get; set; }
        public List<int> ServerIds { get; set; } = new List<int>();
        public int StatusValue { get; set; } = StatusTypes.StatusSuccessful;
        public bool IsActive { get; set; } = true;
        public bool IsDeleted { get; set; }
    }

    public partial class InMemoryBackend : IServersTransaction, ICustomerSettingTransaction
    {
        public Table<ServiceProvidersTriggerRecord> ServiceProvidersTriggers { get; } = new Table<ServiceProvidersTriggerRecord>();

        private string ProviderOf(int serverId) => ServiceProvidersTriggers.All().FirstOrDefault(t => t.ServerIds.Contains(serverId))?.ProviderName;

        private ServerDto LoadBalancedServer(ServerRecord record)
        {
            var server = Mapper.Map<ServerDto>(record);
            server.UserId = record.OwnerId ?? 0;
            server.ServerRoleLookup = new Lookup { Value = (int)record.RoleId };
            return server;
        }

        /// <summary>
        /// The customers' settings as the load balancer reads them: their choice (Auto when none is set), and
        /// whether they keep new signups off (one of their dedicated servers does).
        /// </summary>
        public CustomerSetting GetSingleOrDefault(Func<CustomerSetting, bool> predicate) =>
            CustomerSettings.All().Select(c =>
            {
                var choice = c.LoadBalancer?.LoadBalancingChoice == "Manual" ? LoadBalancingChoiceTypes.Manual : LoadBalancingChoiceTypes.Auto;
                return new CustomerSetting
                {
                    Id = c.Id,
                    UserId = c.UserId,
                    DisAllowNewSignup = c.DedicatedServers.Any(d => d.DisAllowNewSignup),
                    LoadBalancingChoiceLookupId = (int)choice,
                    LoadBalancingChoiceLookup = new Lookup { Id = (int)choice, Value = (int)choice, Name = choice.ToString() }
                };
            }).SingleOrDefault(predicate);

        public List<ServiceProvidersTrigger> GetServiceProvidersTriggers(Func<ServiceProvidersTrigger, bool> predicate)
        {
            var groups = new Dictionary<int, ServiceProviders>();
            return ServiceProvidersTriggers.All().Select(t => new ServiceProvidersTrigger
            {
                Id = t.Id,
                StatusLookup = new Lookup { Value = t.StatusValue },
                IsActive = t.IsActive,
                IsDeleted = t.IsDeleted,
                ProviderProductsPrices = new ProviderProductsPrices { Provider = new Provider { Name = t.ProviderName } },
                ServiceProviders = groups.TryGetValue(t.ServiceProvidersId, out var group) ? group : groups[t.ServiceProvidersId] = new ServiceProviders
                {
                    Id = t.ServiceProvidersId,
                    Servers = t.ServerIds.Select(Servers.Find).Where(s => s != null).Select(LoadBalancedServer).ToList()
                }
            }).Where(predicate).ToList();
        }

        public void UpdateByKeys<TEntity>(TEntity entity, string[] keys)
        {
            object row;
            switch (entity)
            {
                case Server server:
                    row = Servers.Find(server.ServerId);
                    break;
                case HostingTemplateServerDataStore dataStore:
                    row = Servers.All().SelectMany(s => s.HostingTemplateServerDataStores).FirstOrDefault(d => d.HostingTemplateServerDataStoreId == dataStore.HostingTemplateServerDataStoreId);
                    break;
                default:
                    throw new ArgumentException($"No table for {typeof(TEntity).Name}.");
            }
            if (row == null)
                throw new KeyNotFoundException($"No row for the {typeof(TEntity).Name}.");
            foreach (var key in keys)
                row.GetType().GetProperty(key).SetValue(row, typeof(TEntity).GetProperty(key).GetValue(entity));
        }
    }
}

using System.Collections.Generic;
using AutoMapper;
using BRARENEX.Workflow.Apis.Models.Servers;

namespace BRARENEX.DAL.Entities
{
    /// <summary>
    /// A value of one of the database's lookup lists (statuses, server roles, load balancing choices).
    /// </summary>
    public class Lookup
    {
        public int Id { get; set; }
        public int Value { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// A trigger of a provider's product: the group of servers (service providers) the product is
    /// provisioned on.
    /// </summary>
    public class ServiceProvidersTrigger
    {
        public int Id { get; set; }
        public Lookup StatusLookup { get; set; }
        public bool IsActive { get; set; }
        public bool IsDeleted { get; set; }
        public ProviderProductsPrices ProviderProductsPrices { get; set; }
        public ServiceProviders ServiceProviders { get; set; }
    }

    public class ProviderProductsPrices
    {
        public int Id { get; set; }
        public Provider Provider { get; set; }
    }

    public class Provider
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// A group of servers one or more triggers provision on.
    /// </summary>
    public class ServiceProviders
    {
        public int Id { get; set; }
        public List<ServerDto> Servers { get; set; } = new List<ServerDto>();
    }

    /// <summary>
    /// A customer's settings row: whether new signups are refused and how new services are placed.
    /// </summary>
    public class CustomerSetting
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public bool DisAllowNewSignup { get; set; }
        public int LoadBalancingChoiceLookupId { get; set; }
        public Lookup LoadBalancingChoiceLookup { get; set; }
    }

    /// <summary>
    /// The columns of a server row that the load balancer writes back.
    /// </summary>
    public class Server
    {
        public int ServerId { get; set; }
        public int WorkloadPercentage { get; set; }
    }

    public class HostingTemplateServerDataStore
    {
        public int HostingTemplateServerDataStoreId { get; set; }
        public int HostingTemplateServerId { get; set; }
        public int UsedSize { get; set; }
        public int TotalSize { get; set; }
    }

    public static class EntityExtensions
    {
        public static Server ToEntity(this ServerDto server) => Mapper.Map<Server>(server);

        public static HostingTemplateServerDataStore ToEntity(this HostingTemplateServerDataStoreDto dataStore) => Mapper.Map<HostingTemplateServerDataStore>(dataStore);
    }
}

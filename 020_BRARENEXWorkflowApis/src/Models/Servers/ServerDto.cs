using System.Collections.Generic;
using BRARENEX.DAL.Entities;

namespace BRARENEX.Workflow.Apis.Models.Servers
{
    /// <summary>
    /// A server of the panel, with the counts of what runs on it when its details are asked for.
    /// </summary>
    public class ServerDto : ServerWorkloadDto
    {
        public int Id { get; set; }
        public string SystemName { get; set; }
        public string InternalIp { get; set; }
        public string Status { get; set; }
        public string PackageName { get; set; }
        public int EndpointsCount { get; set; }
        public int SitesCount { get; set; }
        public int LoadBalancerServersCount { get; set; }
        public List<BRARENEX.Workflow.Apis.Models.Sites.SiteDto> Sites { get; set; }

        // The load balancer reads the server's id, owner and role under these names.
        public int ServerId { get => Id; set => Id = value; }
        public int UserId { get; set; }
        public Lookup ServerRoleLookup { get; set; }
    }

    /// <summary>
    /// What the load balancer weighs of a server: its state, capacity, what is ordered on it, and
    /// its templates and datastores.
    /// </summary>
    public class ServerWorkloadDto
    {
        public bool IsActive { get; set; } = true;
        public bool IsDeleted { get; set; }
        public int StatusId { get; set; } = BRARENEX.Workflow.Apis.Utils.DataTypes.StatusTypes.Enabled;
        public int Hdd { get; set; }
        public int Ram { get; set; }
        public int CpuCores { get; set; }
        public int WorkloadPercentage { get; set; }
        public List<HostingProductOrderDto> WebsiteHostingProductOrders2 { get; set; }
        public List<HostingProductOrderDto> DatabaseHostingProductOrders { get; set; }
        public List<HostingProductOrderDto> Hostings { get; set; }
        public List<HostingProductOrderDto> VirtualPrivateServers { get; set; }
        public List<HostingProductOrderDto> DedicatedServers { get; set; }
        public List<HostingTemplateServerDto> HostingTemplateServers { get; set; } = new List<HostingTemplateServerDto>();
        public List<HostingTemplateServerDataStoreDto> HostingTemplateServerDataStores { get; set; } = new List<HostingTemplateServerDataStoreDto>();
    }

    /// <summary>
    /// What an order (a website, database, hosting, VPS or dedicated server) takes of a server.
    /// </summary>
    public class HostingProductOrderDto
    {
        public int? HardDriveSizeMb { get; set; }
        public int? RamSizeMb { get; set; }
        public int? CpuCores { get; set; }
    }

    /// <summary>
    /// A template a server can create machines from, with the operating systems it holds.
    /// </summary>
    public class HostingTemplateServerDto
    {
        public int HostingTemplateServerId { get; set; }
        public HostingTemplateDto HostingTemplate { get; set; }
    }

    public class HostingTemplateDto
    {
        public int HostingTemplateId { get; set; }
        public List<HostingTemplateOperatingSystemDto> HostingTemplateOperatingSystems { get; set; } = new List<HostingTemplateOperatingSystemDto>();
    }

    public class HostingTemplateOperatingSystemDto
    {
        public int HostingTemplateId { get; set; }
        public int OperatingSystemId { get; set; }
    }

    /// <summary>
    /// A datastore of a server (sizes in MB), linked to one of its templates.
    /// </summary>
    public class HostingTemplateServerDataStoreDto
    {
        public int HostingTemplateServerDataStoreId { get; set; }
        public int HostingTemplateServerId { get; set; }
        public int UsedSize { get; set; }
        public int TotalSize { get; set; }
    }
}

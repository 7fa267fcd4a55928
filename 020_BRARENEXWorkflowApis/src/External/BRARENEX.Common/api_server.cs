using System;

namespace BRARENEX.Common
{
    public partial class api_server
    {
        public DateTime CreatedOn { get; set; }
        public object CreatedById { get; set; }
        public object Notes { get; set; }
        public object Name { get; set; }
        public object ServerRoleId { get; set; }
        public object ServerTypeId { get; set; }
        public object Status { get; set; }
        public object ErrorMessage { get; set; }
        public object HostServerId { get; set; }
        public bool IsLinux { get; set; }
        public object ProviderId { get; set; }
        public object OrganizationId { get; set; }
        public object OwnerId { get; set; }
        public object DomainId { get; set; }
        public object ServerOperatingSystemId { get; set; }
    }
}

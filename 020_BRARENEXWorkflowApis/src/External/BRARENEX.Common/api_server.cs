/*
 * Holds one server record: its name, role, type, host, provider, organization, owner, domain and
 * operating system by id, its creator and creation time, notes, status and last error.
 */
using System;

namespace BRARENEX.Common
{
    public partial class api_server
    {
        public int Id { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedById { get; set; }
        public string Notes { get; set; }
        public string Name { get; set; }
        public int ServerRoleId { get; set; }
        public int ServerTypeId { get; set; }
        public string Status { get; set; }
        public string ErrorMessage { get; set; }
        public int HostServerId { get; set; }
        public bool IsLinux { get; set; }
        public int ProviderId { get; set; }
        public int OrganizationId { get; set; }
        /// <summary>
        /// The only nullable id, so a server can exist without an owner.
        /// </summary>
        public int? OwnerId { get; set; }
        public int DomainId { get; set; }
        public int ServerOperatingSystemId { get; set; }
    }
}

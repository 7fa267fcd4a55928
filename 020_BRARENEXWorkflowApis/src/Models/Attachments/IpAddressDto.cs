namespace BRARENEX.Workflow.Apis.Models.Attachments
{
    public partial class IpAddressDto
    {
        public int Id { get; set; }
        public string InternalNetwork { get; set; }
        public string InternalAddress { get; set; }
        public string InternetNetwork { get; set; }
        public string InternetAddress { get; set; }
        /// <summary>The server role (a role of one server) the address belongs to.</summary>
        public int ServerRoleId { get; set; }
        /// <summary>Shared by the name-based websites of the role rather than held by one website.</summary>
        public bool IsNameBased { get; set; }
    }
}

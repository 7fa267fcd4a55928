namespace BRARENEX.Workflow.Apis.Models.ServerRoles
{
    /// <summary>
    /// A role of a server and the resources it may hand out.
    /// </summary>
    public class ServerRoleDto
    {
        public int ServerRoleId { get; set; }
        public int RoleId { get; set; }
        public int TotalResourceAllocated { get; set; }
        public string RoleName { get; set; }
        /// <summary>The kind of service the role gives ("Web", "Mail", "Database", ...).</summary>
        public string RoleType { get; set; }
        public bool ClusterEnabled { get; set; }
        /// <summary>The role's cloud network settings (JSON of Office365ServerRole).</summary>
        public string CspSettings { get; set; }
    }
}

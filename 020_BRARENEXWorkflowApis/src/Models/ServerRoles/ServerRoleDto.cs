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
        /// <summary>The role's cloud network settings (JSON of Office365ServerRole).</summary>
        public string CspSettings { get; set; }
    }
}

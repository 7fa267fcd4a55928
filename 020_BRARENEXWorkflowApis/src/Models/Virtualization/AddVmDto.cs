/*
 * Input for creating a virtual machine on a server: cluster configuration, role, display name, OS
 * template, limits, login credentials, domain and a resource id.
 */
namespace BRARENEX.Workflow.Apis.Models.Virtualization
{
    public partial class AddVmDto
    {
        public int ServerId { get; set; }
        public int ClusterConfigurationId { get; set; }
        public int RoleId { get; set; }
        public string DisplayName { get; set; }
        public int OSTemplateId { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.Limits Limits { get; set; }
        public string Password { get; set; }
        public string Login { get; set; }
        /// <summary>
        /// Both network settings are typed as object, so their shape is not fixed here and callers
        /// must inspect them.
        /// </summary>
        public object NetworkBasic { get; set; }
        public object NetworkAdvanced { get; set; }
        public string Domain { get; set; }
        public int CResourceId { get; set; }
    }
}

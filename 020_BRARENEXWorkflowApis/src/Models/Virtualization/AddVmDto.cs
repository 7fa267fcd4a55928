namespace BRARENEX.Workflow.Apis.Models.Virtualization
{
    public partial class AddVmDto
    {
        public int ServerId { get; set; }
        public int ClusterConfigurationId { get; set; }
        public object RoleId { get; set; }
        public object DisplayName { get; set; }
        public object OSTemplateId { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.Limits Limits { get; set; }
        public object Password { get; set; }
        public object Login { get; set; }
        public object NetworkBasic { get; set; }
        public object NetworkAdvanced { get; set; }
        public object Domain { get; set; }
    }
}

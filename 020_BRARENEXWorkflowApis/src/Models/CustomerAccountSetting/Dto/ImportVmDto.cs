namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ImportVmDto
    {
        public object ServerRegionId { get; set; }
        public object RoleId { get; set; }
        public object Id { get; set; }
        public object OSTemplateId { get; set; }
        public object DisplayName { get; set; }
        public object Password { get; set; }
        public object Username { get; set; }
        public object RequestedResourceAssignmentType { get; set; }
        public object ClusterConfigurationId { get; set; }
    }
}

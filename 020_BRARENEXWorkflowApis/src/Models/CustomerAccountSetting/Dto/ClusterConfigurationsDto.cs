namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ClusterConfigurationsDto
    {
        public object ProviderId { get; set; }
        public int ServerId { get; set; }
        public object PrimaryId { get; set; }
        public object SecondaryId { get; set; }
        public object Name { get; set; }
        public object ActiveCluster { get; set; }
    }
}

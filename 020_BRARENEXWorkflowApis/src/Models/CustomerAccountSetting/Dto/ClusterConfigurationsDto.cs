namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ClusterConfigurationsDto
    {
        public int ProviderId { get; set; }
        public int ServerId { get; set; }
        public int PrimaryId { get; set; }
        public int? SecondaryId { get; set; }
        public string Name { get; set; }
        public object ActiveCluster { get; set; }
    }
}

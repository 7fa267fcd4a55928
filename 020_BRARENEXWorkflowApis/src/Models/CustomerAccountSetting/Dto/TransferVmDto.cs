/*
 * Pairs a server id with a cluster configuration id, both 0 by default.
 */
namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class TransferVmDto
    {
        public int ServerId { get; set; }
        public int ClusterConfigurationId { get; set; }
    }
}

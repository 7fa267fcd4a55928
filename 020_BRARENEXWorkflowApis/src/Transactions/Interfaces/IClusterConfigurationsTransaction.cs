namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IClusterConfigurationsTransaction
    {
        BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.ClusterConfigurationsDto GetClusterConfiById(int clusterConfigurationId);
    }
}

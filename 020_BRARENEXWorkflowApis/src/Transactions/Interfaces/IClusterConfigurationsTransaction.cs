namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IClusterConfigurationsTransaction
    {
        BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.ClusterConfigurationsDto GetClusterConfiById(int clusterConfigurationId);
        /// <summary>Saves the cluster of the configuration's kind (one per kind), adding it when there is none yet.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.ClusterConfigurationsDto> UpdateClusterConfiguration(BRARENEX.Workflow.Apis.Helpers.Data.ClusterBase configuration);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.ClusterConfigurationsDto>> GetClusterConfigurations(BRARENEX.Workflow.Apis.Models.ClusterConfigurations.ClusterConfigurationSearchDto searchDto);
    }
}

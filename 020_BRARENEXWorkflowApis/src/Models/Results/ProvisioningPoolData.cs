/*
 * Provisioning pool data reduced to its RegionData.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ProvisioningPoolData
    {
        public BRARENEX.Workflow.Apis.Models.Results.RegionData Region { get; set; }
    }
}

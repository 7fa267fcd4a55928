/*
 * Ties a subnet string to its provisioning pool data and VLAN. The region's name is reached
 * through ProvisioningPool.Region.DisplayName.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ProvisioningSubnet
    {
        public BRARENEX.Workflow.Apis.Models.Results.ProvisioningPoolData ProvisioningPool { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.ProvisioningVLAN ProvisioningVLAN { get; set; }
        public string Subnet { get; set; }
    }
}

namespace BRARENEX.Workflow.Apis.Models.ControlServers
{
    public partial class ProvisioningServersSearchDto
    {
        /// <summary>Only the servers of this provider's products (all when empty).</summary>
        public string ProviderName { get; set; }
    }
}

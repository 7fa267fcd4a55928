namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ProvisioningPool
    {
        public object Key { get; set; }
        public object IV { get; set; }
    }
}

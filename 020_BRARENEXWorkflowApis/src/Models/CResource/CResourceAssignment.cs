namespace BRARENEX.Workflow.Apis.Models.CResource
{
    public partial class CResourceAssignment
    {
        public BRARENEX.Workflow.Apis.Models.Results.ProvisioningPool ProvisioningPool { get; set; }
    }
}

namespace BRARENEX.Workflow.Apis.Models.CResource
{
    /// <summary>
    /// Which provisioning pool a resource is served from.
    /// </summary>
    public class CResourceAssignment
    {
        public int Id { get; set; }
        public int CResourceId { get; set; }
        public virtual BRARENEX.Workflow.Apis.Models.Results.ProvisioningPool ProvisioningPool { get; set; }
    }
}

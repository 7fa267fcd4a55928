/*
 * Describes a provisioning pool by its id and Region, plus Key and IV strings.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ProvisioningPool
    {
        public string Key { get; set; }
        public string IV { get; set; }
        public int Id { get; set; }
        public Region Region { get; set; }
    }
}

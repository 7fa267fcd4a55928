/*
 * Provider reference that carries only its integer provider type.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Provider
    {
        public int ProviderType { get; set; }
    }
}

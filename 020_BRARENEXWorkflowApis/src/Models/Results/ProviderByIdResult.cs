/*
 * Provider lookup result that holds only the integer provider type.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ProviderByIdResult
    {
        public int ProviderType { get; set; }
    }
}

/*
 * Region data that holds only its display name, the same shape as Region.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class RegionData
    {
        public string DisplayName { get; set; }
    }
}

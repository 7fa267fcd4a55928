namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class RegionData
    {
        public object DisplayName { get; set; }
    }
}

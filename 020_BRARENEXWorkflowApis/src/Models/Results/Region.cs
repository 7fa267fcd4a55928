namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Region
    {
        public object DisplayName { get; set; }
    }
}

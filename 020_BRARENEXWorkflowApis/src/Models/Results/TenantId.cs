namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class TenantId
    {
        public int Value { get; set; }
    }
}

namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Reseller
    {
        public int ResId { get; set; }
    }
}

namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ValueCompareResult
    {
        public object NotEqual { get; set; }
        public object Equal { get; set; }
    }
}

namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ConditionalApiLoginId
    {
        public bool HasValue { get; set; }
        public object Value { get; set; }
    }
}
